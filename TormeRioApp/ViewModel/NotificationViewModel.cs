using TormeRio.App.Data_Validation;
using TormeRio.App.Interface;
using TormeRio.App.Model;
using TormeRio.App.Properties;
using TormeRio.Common.Common;
using LoggerApp;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows;

namespace TormeRio.App.ViewModel
{   /// <summary>
    /// The ViewModel for Email Notification
    /// </summary>
    /// <seealso cref="TormeRio.App.Data_Validation.ModelDataValidation" />
    public class NotificationViewModel : ModelDataValidation, System.ComponentModel.INotifyPropertyChanged
    {

        #region Property Changed Event

        /// <summary>
        /// Loads the email settings from a JSON file when constructed, validates them before saving
        /// through INotifyHelper, and raises DataSavedEvent after a successful save.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion Property Changed Event

        #region Properties

        /// <summary>
        /// Data Saved Event on Save a Button.
        /// </summary>
        public event EventHandler DataSavedEvent;
        /// <summary>
        /// Getter Setter for view model
        /// </summary>
        public NotifySettingModel NotifydataModel
        {
            get { return notifyModel; }
            set { notifyModel = value; OnPropertyChanged("NotifydataModel"); }
        }

        /// <summary>
        /// Getter setter for the error flag
        /// </summary>
        public bool Haserror
        {
            get { return haserror; }
            set { haserror = value; OnPropertyChanged("Haserror"); }
        }

        /// <summary>
        /// Getter setter for Error List
        /// </summary>
        public List<ValidationResult> ErrorLists
        {
            get { return errorLists; }
            set { errorLists = value; OnPropertyChanged("ErrorLists"); }
        }

        public RelayCommand NotifyEmailCommand
        {
            get
            {
                return Notifycommand ?? (Notifycommand = new RelayCommand(NotifyEmailMethod));
            }
        }

        public RelayCommand NotifyCancelCommand
        {
            get
            {
                return Notifycancelcommand ?? (Notifycancelcommand = new RelayCommand(NotifycancelMethod));
            }
        }

        #endregion Properties

        #region Private Variables

        private RelayCommand Notifycommand;
        private RelayCommand Notifycancelcommand;
        private INotifyHelper notifyHelper;
        private NotifySettingModel notifyModel;
        List<ValidationResult> errorLists;   
        private bool haserror;      
        private string filename = string.Empty;

        #endregion Private Variables
        #region Constructor

        /// <summary>
        /// Constructor to Create object for for ViewModel
        /// </summary>
        /// <param name="notifyHelper">  The helper for view model</param>
        /// <param name="filename">The filename for View Model</param>
        public NotificationViewModel(INotifyHelper notifyHelper, string filename)
        {
            this.notifyHelper = notifyHelper;
            notifyModel = new NotifySettingModel();
            this.filename = filename;
            // When the file is missing, the empty NotifySettingModel created above is kept.
            ParseJson();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Method to invoke Notify Email
        /// </summary>
        /// <param name="obj">The object to take input from UI</param>
        private void NotifyEmailMethod(object obj)
        {

            // Any validation error blocks the save. Within this class, Haserror is cleared only by
            // the cancel command.
            ErrorLists = notifyModel.ValidateAllProperties();
            if (ErrorLists.Count > 0)
            {
                Haserror = true;
                MessageBox.Show(Resources.EmailConfigurationerrormessage, Resources.Information, MessageBoxButton.OK);
            }
            else
            {
                notifyHelper.Save(notifyModel);
               
                // Raised only after Save returns. If Save throws, listeners are not notified.
                RaiseDataSaveEvent(new EventArgs());
               
            }
        }
        /// <summary>
        /// Parse and Read Json
        /// </summary>
        private void ParseJson()
        {
            if (File.Exists(filename))
            {
                ReadJson();
            }
        }

        /// <summary>
        /// Read a Json
        /// </summary>
        private void ReadJson()
        {
            try
            {
                using (StreamReader r = File.OpenText(filename))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    // Malformed JSON, JSON of the wrong shape, an empty file and a JSON null are
                    // logged or passed over and keep the empty model. I/O errors reach the constructor.
                    notifyModel = (NotifySettingModel)serializer.Deserialize(r, typeof(NotifySettingModel)) ?? notifyModel;
                }
            }
            catch (JsonException ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Method to invoke Notify CancelMethod
        /// </summary>
        /// <param name="obj">The object to take input from UI</param>
        private void NotifycancelMethod(object obj)
        {
            // ErrorLists stays null until the first save attempt.
            ErrorLists?.Clear();
            Haserror = false;
        }
        /// <summary>
        /// Method to OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">The propertyName string to Raise property Changed event</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the data save event.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void RaiseDataSaveEvent(EventArgs e)
        {
            DataSavedEvent?.Invoke(this, e);
        }
        #endregion Methods
    }
}
