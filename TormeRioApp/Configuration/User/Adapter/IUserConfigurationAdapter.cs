/*
 * Contract for reading stored user settings, such as window state, size, position, selected COM
 * port and saved SR indices, and for saving a UserConfig.
 */
#region Namespace

using System.Windows;

#endregion Namespace

namespace TormeRio.App.Configuration.User.Adapter
{
    public interface IUserConfigurationAdapter
    {
        WindowState GetScreenSize();

        string GetComportSelected();

        bool Save(UserConfig userConfig);

        double GetScreenWidth();

        double GetScreenHeight();

        double GetScreenTop();

        double GetScreenLeft();

        int GetLastIndexedSR();

        int GetLastIndexedSRType();
    }
}
