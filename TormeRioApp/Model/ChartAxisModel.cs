/*
 * Holds the Y-axis maximum, minimum and range entered for the chart and checks them when the set
 * command runs. The three setters only store values. Listeners hear about Range, High and Low only
 * after SetCommand has passed every check, so a rejected entry raises no change events. Each
 * failed check shows an information message box and stops at that first failure.
 */
using TormeRio.App.Properties;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using TormeRio.Common.Common;
using System.Configuration;
namespace TormeRio.App.Model
{
    public class ChartAxisModel : INotifyPropertyChanged
    {
        private long highValue;
        /// <summary>
        /// Chart simulator Y Axis maximum value
        /// </summary>
        public long High
        {
            get { return highValue; }
            set
            {
                highValue = value;
            }
        }

        private long lowValue;
        /// <summary>
        /// Chart simulator Y Axis minimum value
        /// </summary>
        public long Low
        {
            get { return lowValue; }
            set
            {
                lowValue = value;
            }
        }

        private long rangeValue;
        /// <summary>
        /// Chart simulator Y Axis range
        /// </summary>
        public long Range
        {
            get { return rangeValue; }
            set
            {
                rangeValue = value;
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards, so every binding shares one command
        /// instance.
        /// </summary>
        ICommand setcmd;
        public ICommand SetBtn
        {
            get
            {
                if (setcmd == null)
                {
                    setcmd = new RelayCommand((param) => this.SetCommand(param));
                }
                return setcmd;
            }
        }

        /// <summary>
        /// Set button event
        /// </summary>
        /// <param name="CommandParameters"></param>
        private void SetCommand(object CommandParameters)
        {
            // Order of checks: low must be strictly below high, then range must be nonzero, then
            // at least the configured percentage of high, then no greater than high.
            if (lowValue >= highValue)
            {
                MessageBox.Show(Resources.ValueValidation, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (RangeValidation())
            {
                OnPropertyChanged("Range");
                OnPropertyChanged("High");
                OnPropertyChanged("Low");
            }
        }

        /// <summary>
        /// Validation for range
        /// </summary>
        private bool RangeValidation()
        {
            //if range is zero
            if (rangeValue == 0)
            {
                MessageBox.Show(Resources.RangeValidation, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            //if range less than minrangevalue
            if (IsRangeBelowMinimum())
            {
                MessageBox.Show(Resources.RangeMinY_Axis, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            //if range greater than high value
            if (rangeValue > highValue)
            {
                MessageBox.Show(Resources.RangeMaxValue, Resources.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the range is below MinRangeValue percent of High.
        /// </summary>
        /// <returns></returns>
        private bool IsRangeBelowMinimum()
        {
            // The MinRangeValue setting must exist and hold an integer percentage, since it goes
            // straight into int.Parse.
            var minvalue = ConfigurationManager.AppSettings["MinRangeValue"];
            // Integer arithmetic truncates. With High 1000 and a setting of 10, the floor is 100,
            // so a range of 50 is rejected. With High 15, the floor is 150 / 100 = 1, so a range
            // of 1 passes.
            if ((highValue * int.Parse(minvalue)) / 100 > rangeValue)
            {
                return true;
            }
            return false;
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
