using TormeRio.App.EmailNotification;
using TormeRio.App.EmailNotification.Notifier;
using TormeRio.App.Interface;
using TormeRio.App.Properties;
using TormeRio.App.Usercontrol;
using TormeRio.Common.Common;
using TormeRio.Common.LoggingConstants;
using LoggerApp;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using TormeRio.Common.Constants;

namespace TormeRio.App.ViewModel
{    
    /// <summary>
    /// The View model to maintain main window data
    /// </summary>
    /// <seealso cref="TormeRio.Common.Common.ViewModelBase" />
    public sealed class MainViewModel : ViewModelBase
    {
        #region Variables

        private static MainViewModel instance = null;
        private StringBuilder statusbarMessage;
        private RelayCommand clearCommand;
        private RelayCommand hourFormatCommand;// to Binding the Hour Format button command.
        private RelayCommand helpCommand;
        private WindowState currentWindowState;
        private double screenWidth;
        private double screenHeight;
        private double screenLeft;
        private double screenTop;
        private ObservableCollection<string> statusBarMessages;
        private NotificationScheduler notificationScheduler;
        private RelayCommand alarmSettingCommand;
        private RelayCommand emailSettingCommand;
        private bool isAlarmButtonEnabled;
        #endregion

        #region Events

        /// <summary>
        /// To raise the time format change event.
        /// </summary>
        public event EventHandler TimeFormatChangeHandler;
        #endregion
        #region Constructor
        /// <summary>
        /// Private constructor used to restirct the access
        /// </summary>
        private MainViewModel()
        {
            // The constructor reads the saved window state, size and position.
            // App.UserConfigurator must therefore be set before Instance is first used, or the
            // defaults below apply.
            statusbarMessage = new StringBuilder();
            currentWindowState = GetUserWindowState();
            screenWidth = GetScreenWidth();
            screenHeight = GetScreenHeight();
            screenLeft = GetScreenLeft();
            screenTop = GetScreenTop();
            statusBarMessages = new ObservableCollection<string>();
            notificationScheduler = new NotificationScheduler(new EmailNotificationSetting(EmailSettingFilePath()), new SmtpEmailNotification());
        }
        #endregion
        #region Methods
        /// <summary>
        /// To refresh the scheduler once the notification data is saved.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotificationDataSavedEvent(object sender, EventArgs e)
        {
            notificationScheduler?.Refresh();
        }

        /// <summary>
        /// Opens the e-mail settings dialog over the settings file; a save refreshes the
        /// scheduler and closes the dialog.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void EmailSettingEvent(object obj)
        {
            string fileName = EmailSettingFilePath();
            NotificationViewModel notificationVM = new NotificationViewModel(new JsonNotifyHelper(fileName), fileName);
            EmailConfiguration emailConfiguration = new EmailConfiguration { DataContext = notificationVM, Owner = Application.Current.MainWindow };
            notificationVM.DataSavedEvent += NotificationDataSavedEvent;
            notificationVM.DataSavedEvent += (sender, e) => emailConfiguration.Close();
            emailConfiguration.ShowDialog();
        }
        #endregion Methods
        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static MainViewModel Instance
        {
            get
            {
                // Lazy creation: the first caller of Instance decides when the saved layout is
                // read.
                if (instance == null)
                {
                    instance = new MainViewModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// Gets the clear command.
        /// </summary>
        /// <value>
        /// The clear command.
        /// </value>
        public RelayCommand ClearCommand
        {
            get
            {
                return clearCommand ?? (clearCommand = new RelayCommand(ClearStatus));
            }
        }

        /// <summary>
        /// Gets the hour format command.
        /// </summary>
        /// <value>
        /// The hour format command.
        /// </value>
        public RelayCommand HourFormatCommand
        {
            get
            {
                return hourFormatCommand ?? (hourFormatCommand = new RelayCommand(HourFormatChangeEvent));
            }
        }

        /// <summary>
        /// Gets the help command.
        /// </summary>
        /// <value>
        /// The help command.
        /// </value>
        public RelayCommand HelpCommand
        {
            get
            {
                return helpCommand ?? (helpCommand = new RelayCommand(HelpCommandEvent));
            }
        }

        /// <summary>
        /// Gets the command that opens the e-mail settings dialog.
        /// </summary>
        public RelayCommand EmailSettingCommand
        {
            get
            {
                return emailSettingCommand ?? (emailSettingCommand = new RelayCommand(EmailSettingEvent));
            }
        }

        private void HelpCommandEvent(object obj)
        {
            // Process.Start opens the file with the program associated with its extension. Close
            // releases only this Process object, and the viewer keeps running.
            try
            {
                string fileName = LoggingConstants.helpPdfFileName;
                Process process = new Process() { StartInfo = { FileName = fileName } };
                process.Start();
                process.Close();

            }
            catch (Exception ex)
            {
                // Failures such as a missing file or no associated viewer are logged at Info level
                // and not shown to the user.
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.InformationType);
            }
        }

        /// <summary>
        /// Clears the status bar info.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ClearStatus(object obj)
        {
            statusBarMessages.Clear();
            OnPropertyChanged("StatusMessage");
        }

        /// <summary>
        /// Call when when the hour change button clicked.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void HourFormatChangeEvent(object obj)
        {
            // HourFormat true means 24-hour. true switches to "hh:mm:ss tt" (02:05:09 PM); false
            // switches to "HH:mm:ss" (14:05:09).
            if (Settings.Default.HourFormat)
            {
                Settings.Default.HourFormat = false;
                App.TimeFormat = "hh:mm:ss tt";
            }
            else
            {
                Settings.Default.HourFormat = true;
                App.TimeFormat = "HH:mm:ss";
            }
            // The setting is saved at once, so the choice survives a restart.
            Settings.Default.Save();
            // TimeSpan has no backing field and reads the setting, so its change has to be raised
            // here.
            OnPropertyChanged("TimeSpan");
            // Raised after App.TimeFormat is updated, so listeners already see the new format.
            RaiseTimeFormatChangeEvent(new EventArgs());
        }
       
        /// <summary>
        /// To write Message to Statusbar
        /// </summary>
        /// <param name="statusMessage"></param>
        public void UpdateStatus(string statusMessage)
        {
            // Can be called from any thread. The bound ObservableCollection is changed on the UI
            // thread, and the caller waits until it is done. Newest messages go first.
            App.Current.Dispatcher.Invoke((Action)(() =>
            {
                StatusMessage.Insert(0, statusMessage);
            }));
        }


        public ObservableCollection<string> StatusMessage
        {
            get { return statusBarMessages; }
            set
            {
                statusBarMessages = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        public bool IsAlarmButtonEnabled
        {
            get
            {
                return isAlarmButtonEnabled;
            }
            set
            {
                isAlarmButtonEnabled = value;
                OnPropertyChanged("IsAlarmButtonEnabled");
            }
        }
        /// <summary>
        /// Gets or sets the state of the current window.
        /// </summary>
        /// <value>
        /// The state of the current window.
        /// </value>
        public WindowState CurrentWindowState
        {
            get { return currentWindowState; }
            set
            {
                currentWindowState = value;
                OnPropertyChanged("CurrentWindowState");
                // Unlike the Get methods below, these setters need App.UserConfigurator to be
                // non-null.
                App.UserConfigurator.UpdateScreenSize(currentWindowState);
            }
        }

        /// <summary>
        /// ReturnType(bool) ToggleUserConfigurator.HourFormat Value
        /// </summary>
        public bool TimeSpan
        {
            get
            {
                return Settings.Default.HourFormat;
            }
        }

        /// <summary>
        /// Gets or sets the width of the current screen.
        /// </summary>
        /// <value>
        /// The width of the current screen.
        /// </value>
        public double CurrentScreenWidth
        {
            get { return screenWidth; }
            set
            {
                screenWidth = value;
                OnPropertyChanged("CurrentScreenWidth");
                App.UserConfigurator.UpdateScreenWidth(screenWidth);
            }
        }

        /// <summary>
        /// Gets or sets the height of the current screen.
        /// </summary>
        /// <value>
        /// The height of the current screen.
        /// </value>
        public double CurrentScreenHeight
        {
            get { return screenHeight; }
            set
            {
                screenHeight = value;
                OnPropertyChanged("CurrentScreenHeight");
                App.UserConfigurator.UpdateScreenHeight(screenHeight);
            }
        }

        /// <summary>
        /// Gets or sets the top of the screen.
        /// </summary>
        /// <value>
        /// The top of the screen.
        /// </value>
        public double CurrentScreenTop
        {
            get { return screenTop; }
            set
            {
                screenTop = value;
                OnPropertyChanged("CurrentScreenTop");
                App.UserConfigurator.UpdateScreenTop(screenTop);
            }
        }

        /// <summary>
        /// Gets or sets the left of the screen.
        /// </summary>
        /// <value>
        /// The left of the screen.
        /// </value>
        public double CurrentScreenLeft
        {
            get { return screenLeft; }
            set
            {
                screenLeft = value;
                OnPropertyChanged("CurrentScreenLeft");
                App.UserConfigurator.UpdateScreenLeft(screenLeft);
            }
        }
        #endregion Properties

        #region Public Interface

        /// <summary>
        /// Sends the notification to scheduler.
        /// </summary>
        /// <param name="notificationMessage">The notification message.</param>
        public void SendNotification(INotificationMessage notificationMessage)
        {
            // Does nothing while notificationScheduler is null.
            notificationScheduler?.AddNotification(notificationMessage);
        }

        #endregion Public Interface

        #region View Container
        /// <summary>
        /// Gets the screen width.
        /// </summary>
        /// <returns></returns>
        private double GetScreenWidth()
        {
            // Defaults when no configurator is set: 300 by 300 at left 100, top 100, maximized.
            double width = ConfigurationConstants.Width;
            if (App.UserConfigurator != null)
                width = App.UserConfigurator.GetConfiguration().Width;
            return width;
        }
        /// <summary>
        /// Gets the screen height.
        /// </summary>
        /// <returns></returns>
        private double GetScreenHeight()
        {
            double height = ConfigurationConstants.Height;
            if (App.UserConfigurator != null)
                height = App.UserConfigurator.GetConfiguration().Height;
            return height;
        }

        /// <summary>
        /// Gets the screen top.
        /// </summary>
        /// <returns></returns>
        private double GetScreenTop()
        {
            double top = ConfigurationConstants.Top;
            if (App.UserConfigurator != null)
                top = App.UserConfigurator.GetConfiguration().Top;
            return top;
        }
        /// <summary>
        /// Gets the screen left.
        /// </summary>
        /// <returns></returns>
        private double GetScreenLeft()
        {
            double left = ConfigurationConstants.Left;
            if (App.UserConfigurator != null)
                left = App.UserConfigurator.GetConfiguration().Left;
            return left;
        }
        /// <summary>
        /// Gets the state of the user window.
        /// </summary>
        /// <returns></returns>
        private WindowState GetUserWindowState()
        {
            WindowState windowState = WindowState.Maximized;
            if (App.UserConfigurator != null)
                windowState = App.UserConfigurator.GetConfiguration().CurrentScreenSize;

            return windowState;
        }
        /// <summary>
        /// Path of the e-mail settings file.
        /// </summary>
        /// <returns></returns>
        private string EmailSettingFilePath()
        {
           // Gives UserApplicationPath\407001-PRO\EmailConfigPath. If EmailConfigPath is rooted,
           // Path.Combine returns it alone.
           return Path.Combine(LoggingConstants.UserApplicationPath, "407001-PRO", Settings.Default.EmailConfigPath);
        }
        private string AlarmSettingFilePath()
        {
            return Path.Combine(LoggingConstants.UserApplicationPath, "407001-PRO", Settings.Default.AlarmConfigPath);
        }

        /// <summary>
        /// Raise the time format change event.
        /// </summary>
        /// <param name="e">The e.</param>
        private void RaiseTimeFormatChangeEvent(EventArgs e)
        {
            // The null-conditional reads the delegate once, so a handler removed in between cannot
            // cause a NullReferenceException.
            TimeFormatChangeHandler?.Invoke(this, e); 
        }
       
        #endregion View Container
    }
}
