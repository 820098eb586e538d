/*
 * Prepares the program at start-up and then opens the main window. It configures logging and makes
 * sure the per-user data folder exists. It builds the JSON-backed user configurator inside that
 * folder and copies the time format, alarm limits and ellipse size from the settings into static
 * properties. These statics are all set before the window is created, so the window's code can
 * read them.
 */
using System.IO;
using System.Windows;
using LoggerApp;
using TormeRio.App.Configuration.User;
using TormeRio.App.Configuration.User.Adapter;
using TormeRio.App.Properties;
using TormeRio.Common.Constants;
using TormeRio.Common.LoggingConstants;

namespace TormeRio.App
{
    /// <summary>
    /// Starts the program: logging, the user configuration and the main window.
    /// </summary>
    public partial class App : Application
    {
        public static IUserConfiguratorHelper UserConfigurator { get; set; }

        public static string TimeFormat { get; set; }

        public static double LowAlarm { get; set; }

        public static double HighAlarm { get; set; }

        public static double DefaultEllipse { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Logging.ConfigureLogger(int.Parse(LoggingConstants.LoggingLevel));
            string folder = Path.Combine(LoggingConstants.UserApplicationPath, LoggingConstants.AppDataFolderName);
            // CreateDirectory also makes any missing parent folders and does nothing when the
            // folder already exists, so the configuration file below always has a folder to live
            // in.
            Directory.CreateDirectory(folder);
            UserConfigurator = new UserConfigurationHelper(new JsonConfigurationAdapter(Path.Combine(folder, "UserConfig.json")));
            TimeFormat = Settings.Default.HourFormat ? DisplayConstants.TimeFormatFor24Hours : DisplayConstants.TimeFormatFor12Hours;
            LowAlarm = Settings.Default.LowAlarm;
            HighAlarm = Settings.Default.HighAlarm;
            DefaultEllipse = Settings.Default.EllipseSize;
            new MainWindow().Show();
        }
    }
}
