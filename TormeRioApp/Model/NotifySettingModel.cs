/*
 * Holds the e-mail notification settings for binding to a settings form: sender, recipients,
 * subject, body, SMTP server, credentials, port, hourly interval, SSL flag and high/low alert
 * flags. The validated properties carry data-annotation attributes. Their setters pass the old and
 * new value to the base class's ValidateProperty, then store the value and raise PropertyChanged.
 * ValidateAllProperties hands back the base class's object-wide result list. EmailBody, EnableSSL,
 * High and Low have no attributes and are stored without a check.
 */
using TormeRio.App.Data_Validation;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TormeRio.App.Model
{
    public class NotifySettingModel : ModelDataValidation, INotifyPropertyChanged
    {
        #region RegularExpression
        public const string EmailRegularExpression = @"^((\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)\s*[;,.]{0,1}\s*)+$";
        /// <summary>
        /// These are const so they can be used as attribute arguments, which must be compile-time
        /// constants.
        /// </summary>
        public const string ToErrorMessage = "Please enter valid EmailAddress for To Field";
        public const string CcErrorMessage = " Please enter valid EmailAddress for Cc Field";
        public const string BccErrorMessage = "Please enter valid EmailAddress for Bcc Field ";
        public const string HourErrorMessage = "Entered value cannot be more than 2-digit";
        /// <summary>
        /// Applied to the int HourlyBasis through its text form: 0 to 99 pass, while 100 or a
        /// negative value such as -1 fail.
        /// </summary>
        public const string HourRegularExpression = @"^\d{1,2}$";
        /// <summary>
        /// Digits only, tested against Port's text form, so a negative number fails on its minus
        /// sign.
        /// </summary>
        public const string NumberRegularExpression = @"^[0-9]*$";
        public const string NumberErrorMessage = "Port value cannot be Zero";
        #endregion

        #region Features

        /// <summary>
        /// EmailAddress checks a single address, unlike To, CC and BCC, which use the list pattern.
        /// </summary>
        private string from;
        /// <summary>
        /// Email From Name
        /// </summary>
        [Required]
        [EmailAddress]
        public string From
        {
            get
            {
                return from;
            }
            set
            {
                // The check receives both the value still held and the incoming one; the field is
                // written and the change raised only after it returns.
                this.ValidateProperty(this.from, value, nameof(this.From));
                from = value;
                OnPropertyChanged("From");
            }
        }
        private string emailBody;
        /// <summary>
        /// Email Body Message
        /// </summary>
        public string EmailBody
        {
            get
            {
                return emailBody;
            }
            set
            {
                emailBody = value;
                OnPropertyChanged("EmailBody");
            }
        }

        /// <summary>
        /// Required makes To mandatory, while RegularExpressionAttribute treats null or empty text
        /// as valid, so the pattern judges only non-empty input.
        /// </summary>
        private string to;
        /// <summary>
        /// Email To Receiver
        /// </summary>
        [Required]
        [RegularExpression(EmailRegularExpression, ErrorMessage = ToErrorMessage)]
        public string To
        {
            get
            {
                return to;
            }
            set
            {
                this.ValidateProperty(this.to, value, nameof(this.To));
                to = value;
                OnPropertyChanged("To");
            }
        }

        /// <summary>
        /// Without Required, CC may be left empty, since the pattern attribute passes null or empty
        /// text; BCC works the same way.
        /// </summary>
        private string cc;
        /// <summary>
        /// Email CC Reciever
        /// </summary>
        [RegularExpression(EmailRegularExpression, ErrorMessage = CcErrorMessage)]
        public string CC
        {
            get
            {
                return cc;
            }
            set
            {
                this.ValidateProperty(this.cc, value, nameof(this.CC));
                cc = value;
                OnPropertyChanged("CC");
            }
        }

        private string bcc;
        /// <summary>
        /// Email Bcc Reciever
        /// </summary>
        [RegularExpression(EmailRegularExpression, ErrorMessage = BccErrorMessage)]
        public string BCC
        {
            get
            {
                return bcc;
            }
            set
            {
                this.ValidateProperty(this.bcc, value, nameof(this.BCC));
                bcc = value;
                OnPropertyChanged("BCC");
            }
        }
        /// <summary>
        /// By default, Required rejects null, empty and whitespace-only text, which here covers
        /// Subject, SMTPHostName, UserName and Password alike.
        /// </summary>
        private string subject;
        /// <summary>
        /// Email Subject
        /// </summary>
        [Required]
        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {

                ValidateProperty(this.subject, value, nameof(this.Subject));
                subject = value;
                OnPropertyChanged("Subject");
            }
        }

        private string sMTPHostName;
        /// <summary>
        /// SMTP HostName
        /// </summary>
        [Required]
        public string SMTPHostName
        {
            get
            {
                return sMTPHostName;
            }
            set
            {
                this.ValidateProperty(this.sMTPHostName, value, nameof(this.SMTPHostName));
                sMTPHostName = value;
                OnPropertyChanged("SMTPHostName");
            }
        }

        private string userName;
        /// <summary>
        /// UserName
        /// </summary>
        [Required]
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                this.ValidateProperty(this.userName, value, nameof(this.UserName));
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// PasswordPropertyText only marks the text as one to show masked; it adds no validation
        /// rule.
        /// </summary>
        private string password;
        /// <summary>
        /// Password
        /// </summary>
        [Required]
        [PasswordPropertyText]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                this.ValidateProperty(this.password, value, nameof(this.Password));
                password = value;
                OnPropertyChanged("Password");
            }
        }

        private int port;
        /// <summary>
        /// Port Number
        /// </summary>
        [Required]
        [RegularExpression(NumberRegularExpression, ErrorMessage = NumberErrorMessage)]
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                this.ValidateProperty(this.port, value, nameof(this.Port));
                port = value;
                OnPropertyChanged("Port");
            }
        }

        private int hourlyBasis;
        /// <summary>
        /// Hourly Bassis
        /// </summary>
        [RegularExpression(HourRegularExpression, ErrorMessage = HourErrorMessage)]
        public int HourlyBasis
        {
            get
            {
                return hourlyBasis;
            }
            set
            {
                this.ValidateProperty(this.hourlyBasis, value, nameof(this.HourlyBasis));
                hourlyBasis = value;
                OnPropertyChanged("HourlyBasis");
            }
        }

        private bool enableSSL;
        /// <summary>
        /// Flag for SSL Functionality
        /// </summary>
        public bool EnableSSL
        {
            get
            {
                return enableSSL;
            }
            set
            {
                enableSSL = value;
                OnPropertyChanged("EnableSSL");
            }
        }

        private bool high;
        /// <summary>
        ///  Flag for Get high value notification
        /// </summary>
        public bool High
        {
            get
            {
                return high;
            }
            set
            {
                high = value;
                OnPropertyChanged("High");
            }
        }

        private bool low;
        /// <summary>
        ///  Flag for Get low value notification
        /// </summary>
        public bool Low
        {
            get
            {
                return low;
            }
            set
            {
                low = value;
                OnPropertyChanged("Low");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members  

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Returns the list from the base class's TryValidateObject unchanged.
        /// </summary>
        public List<ValidationResult> ValidateAllProperties()
        {
            return this.TryValidateObject();
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }

}
