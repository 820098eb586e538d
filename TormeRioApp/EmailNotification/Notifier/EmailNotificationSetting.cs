using LoggerApp;
using Newtonsoft.Json;
using System.IO;

namespace TormeRio.App.EmailNotification.Notifier
{
    /// <summary>
    /// Reads the e-mail settings from the JSON settings file and holds the message to send.
    /// A missing or unreadable file gives empty settings, with no alarm chosen.
    /// </summary>
    public class EmailNotificationSetting : INotificationSetting
    {
        private readonly string filename;
        private EmailConfig emailConfig;

        /// <summary>
        /// Creates the setting and reads the file.
        /// </summary>
        /// <param name="filename">The JSON settings file.</param>
        public EmailNotificationSetting(string filename)
        {
            this.filename = filename;
            Refresh();
        }

        public EmailConfig GetSetting()
        {
            return emailConfig;
        }

        /// <summary>
        /// Reads the settings file again.
        /// </summary>
        public void Refresh()
        {
            EmailConfig config = null;
            if (File.Exists(filename))
            {
                try
                {
                    config = JsonConvert.DeserializeObject<EmailConfig>(File.ReadAllText(filename));
                }
                catch (JsonException ex)
                {
                    Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
                }
            }
            emailConfig = config ?? new EmailConfig();
        }

        /// <summary>
        /// Sets the body of the next e-mail.
        /// </summary>
        /// <param name="Message">The message text.</param>
        public void UpdateMessage(string Message)
        {
            emailConfig.EmailBody = Message;
        }
    }
}
