/*
 * Holds an editable copy of the user settings. The constructor reads every value once from the
 * adapter into a UserConfiguration, and the Update methods change only that in-memory copy. Save
 * converts the copy back into a UserConfig and hands it to the adapter, returning the adapter's
 * result, so nothing is persisted until Save is called.
 */
using TormeRio.App.Configuration.User.Adapter;
using TormeRio.App.Model;
using System;
using System.Windows;

namespace TormeRio.App.Configuration.User
{
    public class UserConfigurationHelper : IUserConfiguratorHelper
    {
        private IUserConfigurationAdapter adapter;
        private UserConfiguration userConfiguration;
        public UserConfigurationHelper(IUserConfigurationAdapter userConfigurationAdapter)
        {
            adapter = userConfigurationAdapter;
            // Values are read once here; later changes behind the adapter are not reread.
            userConfiguration = new UserConfiguration
            {
                CurrentScreenSize = adapter.GetScreenSize(),
                Width = adapter.GetScreenWidth(),
                Height = adapter.GetScreenHeight(),
                Top = adapter.GetScreenTop(),
                Left = adapter.GetScreenLeft(),
                CurrentComPortSelected = adapter.GetComportSelected(),
                LastIndexedSR = adapter.GetLastIndexedSR(),
                LastIndexSRType = adapter.GetLastIndexedSRType(),
            };
        }
        public bool Save()
        {
            return adapter.Save(new UserConfig
            {
                Comportselected = userConfiguration.CurrentComPortSelected,
                Screensize = Convert.ToInt32(userConfiguration.CurrentScreenSize).ToString(),
                Width = userConfiguration.Width,
                Height = userConfiguration.Height,
                Top = userConfiguration.Top,
                Left = userConfiguration.Left,
                SelectedIndexSR = userConfiguration.LastIndexedSR,
                SelectedIndexSRType = userConfiguration.LastIndexSRType
            });
        }

        public void UpdateComPortSelection(string comPortSelected)
        {
            userConfiguration.CurrentComPortSelected = comPortSelected;
        }

        public void UpdateScreenSize(WindowState windowState)
        {
            userConfiguration.CurrentScreenSize = windowState;
        }

        public void UpdateScreenWidth(double width)
        {
            userConfiguration.Width = width;
        }
        /// <summary>
        /// Returns the live instance, so a caller's edits to it are also written by the next Save.
        /// </summary>
        public UserConfiguration GetConfiguration()
        {
            return userConfiguration;
        }

        public void UpdateScreenHeight(double height)
        {
            userConfiguration.Height = height;
        }

        public void UpdateScreenTop(double top)
        {
            userConfiguration.Top = top;
        }

        public void UpdateScreenLeft(double left)
        {
            userConfiguration.Left = left;
        }

        public void UpdateSelectedIndexSR(int SelectedIndexSR) { userConfiguration.LastIndexedSR = SelectedIndexSR; }

        public void UpdateSelectedIndexSRType(int SelectedIndexSRType) { userConfiguration.LastIndexSRType = SelectedIndexSRType; }
    }
}
