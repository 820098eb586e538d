/*
 * Keeps the user's window state and geometry, selected COM port and sample-rate list positions in
 * a JSON file. The constructor reads that file, or writes one with default values when it is
 * missing or its JSON cannot be parsed, and the getters then serve from the loaded UserConfig.
 * Save serializes a new UserConfig over the file and reports success; it does not update the
 * loaded instance.
 */
using LoggerApp;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows;
using TormeRio.Common.Constants;

namespace TormeRio.App.Configuration.User.Adapter
{
    public class JsonConfigurationAdapter : IUserConfigurationAdapter
    {
        private readonly string filename;
        private UserConfig userconfig;
        public JsonConfigurationAdapter(string fileName)
        {
            filename = fileName;
            userconfig = new UserConfig();
            ParseJson();
        }

        public string GetComportSelected()
        {
            return userconfig?.Comportselected ?? string.Empty;

        }

        public WindowState GetScreenSize()
        {
            WindowState wState = WindowState.Normal;
            // Screensize holds a WindowState as a number string; "2" becomes Maximized, while a
            // missing or non-numeric value gives Normal.
            if (Int32.TryParse(userconfig?.Screensize, out int result))
            {
                wState = (WindowState)result;
            }
            return wState;
        }

        public double GetScreenWidth()
        {
            // Width is a non-nullable double, so the constant applies only when userconfig itself
            // is null; a file lacking Width yields 0.
            return userconfig?.Width ?? ConfigurationConstants.Width; 
        }

        private void ParseJson()
        {
            if (!File.Exists(filename))
            {
                CreateJson();
            }
            else
            {
                ReadJson();
            }
        }

        private void ReadJson()
        {
            try
            {
                using (StreamReader r = File.OpenText(filename))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    // If deserialization yields null, the null-conditional getters fall back to
                    // their constants.
                    userconfig = (UserConfig)serializer.Deserialize(r, typeof(UserConfig));
                }
            }
            catch (JsonException ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                // Only JSON errors lead to rewriting the file; userconfig is still the instance
                // made in the constructor and is filled with defaults there.
                CreateJson();
            }
        }

        private void CreateJson()
        {
            try
            {
                // Defaults start maximized, stored as "2", with no COM port and the constant
                // geometry and sample-rate indices; only an IOException is caught.
                userconfig.Screensize = Convert.ToInt32(WindowState.Maximized).ToString();
                userconfig.Comportselected = string.Empty;
                userconfig.Width = ConfigurationConstants.Width;
                userconfig.Height = ConfigurationConstants.Height;
                userconfig.Left = ConfigurationConstants.Left;
                userconfig.Top = ConfigurationConstants.Top;
                userconfig.SelectedIndexSR = SampleRateConstants.selectedIndexSR;
                userconfig.SelectedIndexSRType = SampleRateConstants.selectedIndexSRType;

                string json = JsonConvert.SerializeObject(userconfig);
                //write string to file
                using (StreamWriter sw = File.CreateText(filename))
                {
                    sw.Write(json);
                    sw.Close();
                }
            }
            catch (IOException ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        public bool Save(UserConfig userConfig)
        {
            return CreateUserData(userConfig);
        }

        private bool CreateUserData(UserConfig userConfig)
        {
            bool result = false;
            try
            {
                // Any existing file is removed first; result turns true only after the write
                // completes, and an IOException leaves it false.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                string json = JsonConvert.SerializeObject(userConfig);
                //write string to file
                using (StreamWriter sw = File.CreateText(filename))
                {
                    sw.Write(json);
                    sw.Close();
                }
                result = true;
            }
            catch (IOException ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
            return result; ;
        }

        public double GetScreenHeight()
        {
            return userconfig?.Height ?? ConfigurationConstants.Height;
        }

        public double GetScreenTop()
        {
            return userconfig?.Top ?? ConfigurationConstants.Top;
        }

        public double GetScreenLeft()
        {
            return userconfig?.Left ?? ConfigurationConstants.Left;
        }
        public int GetLastIndexedSR()
        {
            return userconfig?.SelectedIndexSR ?? SampleRateConstants.selectedIndexSR;
        }
        public int GetLastIndexedSRType()
        {
            return userconfig?.SelectedIndexSRType ?? SampleRateConstants.selectedIndexSRType;
        }
    }
}
