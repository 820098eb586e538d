/*
 * Contract for updating individual user settings one at a time: window state, size, position, COM
 * port and SR selection indices. Save persists them and GetConfiguration reads them back as a
 * UserConfiguration.
 */
using TormeRio.App.Model;
using System;
using System.Windows;

namespace TormeRio.App.Configuration.User
{
    public interface IUserConfiguratorHelper
    {
        bool Save();

        void UpdateScreenSize(WindowState windowState);

        void UpdateScreenWidth(double width);

        void UpdateScreenHeight(double height);

        void UpdateScreenTop(double top);

        void UpdateScreenLeft(double left);

        void UpdateComPortSelection(string comPortSelected);

        void UpdateSelectedIndexSR(Int32 SelectedIndexSR);

        void UpdateSelectedIndexSRType(Int32 SelectedIndexSRType);

        UserConfiguration GetConfiguration();
    }
}
