/*
 * Builds the sample-rate choices from the application's config file: comma-separated integers
 * under the Hours and MinutesorSeconds keys, and comma-separated type names under SampleRateType.
 * LoadSampleRates parses each number with Convert.ToInt32 and returns the results keyed by unit,
 * with the Minutes and Seconds entries both filled from the MinutesorSeconds setting.
 * LoadSampleRateType returns the type names as unparsed strings. Parse errors are logged, and each
 * method returns whatever it had added before the failure.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LoggerApp;

namespace TormeRio.App.Network.SampleRate
{
    /// <summary>
    /// Provides the SampleRates.
    /// </summary>
    public class SampleRate : ISampleRate
    {
        public SampleRate(){}

        public Dictionary<string, ObservableCollection<int>> LoadSampleRates()
        {
            var sampleRateValues = new Dictionary<string, ObservableCollection<int>>();

            var minutesCollection = new ObservableCollection<int>();
            var secondsCollection = new ObservableCollection<int>();
            var hoursCollection = new ObservableCollection<int>();
            string[] hourValues;
            string[] minuteOrSecondValues;

            // Split always yields at least one element, so "1,2,4" gives three entries; an empty
            // setting gives one empty string, which Convert.ToInt32 rejects with a
            // FormatException.
            hourValues = ConfigurationManager.AppSettings["Hours"].Split(',');
            minuteOrSecondValues = ConfigurationManager.AppSettings["MinutesorSeconds"].Split(',');

            // A failed parse ends the whole try block: with Hours set to "1,x" the Hours entry is
            // never added and the minute values are never read, so the returned dictionary can
            // lack keys.
            try
            {
                if (hourValues != null)
                {
                    if (hourValues.Length > 0)
                    {
                        foreach (var hours in hourValues)
                        {
                            hoursCollection.Add(Convert.ToInt32(hours));
                        }
                        sampleRateValues.Add("Hours", hoursCollection);
                    }
                }

                if (minuteOrSecondValues != null)
                {
                    if (minuteOrSecondValues.Length > 0)
                    {
                        foreach (var minutes in minuteOrSecondValues)
                        {
                            minutesCollection.Add(Convert.ToInt32(minutes));
                            secondsCollection.Add(Convert.ToInt32(minutes));
                        }
                        sampleRateValues.Add("Minutes", secondsCollection);
                        sampleRateValues.Add("Seconds", secondsCollection);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogMessages(this, e.Message, LoggerApp.Logging.LogMessageType.ErrorType);
            }
            return sampleRateValues;
        }


        public ObservableCollection<string> LoadSampleRateType()
        {
            ObservableCollection<string> sampleRateTypeCollection = new ObservableCollection<string>();
            // Each name is kept exactly as written, including any spaces around the commas.
            string[] sampleRateTypes = ConfigurationManager.AppSettings["SampleRateType"].Split(',');
            try
            {
                if (sampleRateTypes != null)
                {
                    if (sampleRateTypes.Length > 0)
                    {
                        foreach (var sampleRateType in sampleRateTypes)
                        {
                            sampleRateTypeCollection.Add(sampleRateType);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.LogMessages(this, e.Message, LoggerApp.Logging.LogMessageType.ErrorType);
            }
            return sampleRateTypeCollection;
        }
    }
}
