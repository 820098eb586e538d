/*
 * Sends one e-mail over SMTP, built from the EmailConfig that the settings object returns. Any
 * exception raised while building or sending the mail is caught and logged, so a failed send never
 * reaches the caller.
 */
using LoggerApp;
using System;
using System.Net;
using System.Net.Mail;

namespace TormeRio.App.EmailNotification.Notifier
{
    /// <summary>
    /// Sends the notification as an e-mail through the SMTP server of the settings. A failed
    /// send is logged.
    /// </summary>
    public class SmtpEmailNotification : INotification
    {
        private static readonly char[] AddressSeparators = { ';', ',' };

        public void Notify(INotificationSetting NotificationSetting)
        {
            // This read sits outside the try, so an exception from GetSetting is not caught here.
            EmailConfig config = NotificationSetting.GetSetting();
            try
            {
                // Both the message and the client are disposed when the block ends, whether or not
                // Send throws.
                using (MailMessage mail = new MailMessage())
                using (SmtpClient client = new SmtpClient(config.SMTPHostName, config.Port))
                {
                    client.EnableSsl = config.EnableSSL;
                    client.Credentials = new NetworkCredential(config.UserName, config.Password);
                    // A missing or malformed From makes MailAddress throw, which lands in the
                    // catch, and no mail is sent.
                    mail.From = new MailAddress(config.From);
                    AddAddresses(mail.To, config.To);
                    AddAddresses(mail.CC, config.CC);
                    AddAddresses(mail.Bcc, config.BCC);
                    mail.Subject = config.Subject;
                    mail.Body = config.EmailBody;
                    client.Send(mail);
                }
            }
            catch (Exception ex)
            {
                Logging.LogMessages(this, ex.Message, Logging.LogMessageType.ErrorType);
            }
        }

        /// <summary>
        /// Adds each address of a list separated by ; or ,
        /// </summary>
        private static void AddAddresses(MailAddressCollection collection, string addresses)
        {
            // A null list gives no addresses; "one; two," splits into "one" and " two", and Trim
            // removes the leading space.
            foreach (string address in (addresses ?? string.Empty).Split(AddressSeparators, StringSplitOptions.RemoveEmptyEntries))
            {
                // RemoveEmptyEntries drops only empty pieces; this check also skips pieces made
                // only of spaces, as in "a; ;b".
                if (!string.IsNullOrWhiteSpace(address))
                {
                    collection.Add(address.Trim());
                }
            }
        }
    }
}
