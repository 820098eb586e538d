namespace TormeRio.App.EmailNotification.Notifier
{
    /// <summary>
    /// The e-mail settings the sender and the scheduler need, read from the JSON file that
    /// NotifySettingModel is saved to (same property names), and the message body to send.
    /// </summary>
    public class EmailConfig
    {
        public string SMTPHostName { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool EnableSSL { get; set; }

        public string From { get; set; }

        /// <summary>
        /// Receivers, separated by ; or ,
        /// </summary>
        public string To { get; set; }

        public string CC { get; set; }

        public string BCC { get; set; }

        public string Subject { get; set; }

        public string EmailBody { get; set; }

        /// <summary>
        /// Send high alarm notifications.
        /// </summary>
        public bool High { get; set; }

        /// <summary>
        /// Send low alarm notifications.
        /// </summary>
        public bool Low { get; set; }

        /// <summary>
        /// When above zero, notifications are gathered and sent once every this many hours.
        /// </summary>
        public int HourlyBasis { get; set; }
    }
}
