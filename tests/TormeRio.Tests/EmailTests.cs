/*
 * Drives the e-mail notification path end to end. Settings are saved to a JSON file, a
 * NotificationScheduler reads them through EmailNotificationSetting and sends through
 * SmtpEmailNotification, and a small SMTP server on the loopback address records what arrives.
 * Each test instance gets its own server on a free port and its own temp folder, and Dispose
 * removes both. Other tests cover validation of the settings model and how the dialog opens a
 * settings file that holds no settings.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TormeRio.App.EmailNotification;
using TormeRio.App.EmailNotification.Notifier;
using TormeRio.App.Interface;
using TormeRio.App.Model;
using TormeRio.App.ViewModel;
using Xunit;

namespace TormeRio.Tests
{
    public class EmailTests : IDisposable
    {
        /// <summary>
        /// The Guid keeps repeated or parallel runs from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "EmailTests" + Guid.NewGuid().ToString("N"));
        private readonly LoopbackSmtpServer server = new LoopbackSmtpServer();

        public void Dispose()
        {
            server.Dispose();
            if (Directory.Exists(folder))
            {
                // The delete is recursive because saving creates a nested folder as well as the
                // file.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The To list uses "; " as its separator, so a correct split gives two recipients.
        /// </summary>
        private NotifySettingModel Settings(bool high, bool low, int hourlyBasis)
        {
            return new NotifySettingModel
            {
                SMTPHostName = "127.0.0.1", Port = server.Port, UserName = "logger", Password = "secret",
                From = "logger@example.com", To = "first@example.com; second@example.com", Subject = "Reading alarm",
                High = high, Low = low, HourlyBasis = hourlyBasis
            };
        }

        private string SaveSettings(NotifySettingModel model)
        {
            // The folder does not exist yet: saving creates it.
            string file = Path.Combine(folder, "407001-PRO", "EmailConfig.json");
            new JsonNotifyHelper(file).Save(model);
            return file;
        }

        private static AlarmNotificationMessage Alarm(int channel, NotificationType type)
        {
            // All alarms share one reading, unit and time, so mails are told apart only by channel
            // number.
            return new AlarmNotificationMessage(channel, "105.5", "C", new DateTime(2024, 5, 6, 7, 8, 9), type);
        }

        [Fact]
        public void HighAlarmIsMailedWithTheSavedSettings()
        {
            // The hourly basis is 0 and no Refresh is called, so the high alarm must be sent as
            // soon as it is added.
            NotificationScheduler scheduler = new NotificationScheduler(
                new EmailNotificationSetting(SaveSettings(Settings(true, false, 0))), new SmtpEmailNotification());

            scheduler.AddNotification(Alarm(3, NotificationType.HighAlarm));

            // Waits up to 20 seconds; the recorded text holds the MAIL FROM and RCPT TO envelope
            // lines as well as the headers and body.
            string mail = server.WaitForMessage();
            Assert.Contains("MAIL FROM:<logger@example.com>", mail);
            Assert.Contains("RCPT TO:<first@example.com>", mail);
            Assert.Contains("RCPT TO:<second@example.com>", mail);
            Assert.Contains("Subject: Reading alarm", mail);
            Assert.Contains("Channel 3 reading 105.5 C is above the high alarm limit", mail);
        }

        [Fact]
        public void LowAlarmIsNotMailedWhileLowIsOff()
        {
            NotificationScheduler scheduler = new NotificationScheduler(
                new EmailNotificationSetting(SaveSettings(Settings(true, false, 0))), new SmtpEmailNotification());

            // Mails go out in the order handed in, so a sent low alarm would arrive first.
            scheduler.AddNotification(Alarm(1, NotificationType.LowAlarm));
            scheduler.AddNotification(Alarm(2, NotificationType.HighAlarm));

            string mail = server.WaitForMessage();
            Assert.Contains("Channel 2", mail);
            Assert.DoesNotContain("Channel 1", mail);
        }

        [Fact]
        public void HourlyBasisGathersAlarmsIntoOneMail()
        {
            string file = SaveSettings(Settings(true, true, 2));
            NotificationScheduler scheduler = new NotificationScheduler(new EmailNotificationSetting(file), new SmtpEmailNotification());
            scheduler.AddNotification(Alarm(1, NotificationType.LowAlarm));
            // If each alarm were mailed on its own, the first mail read would lack channel 2, and
            // the assertions below would fail.
            scheduler.AddNotification(Alarm(2, NotificationType.HighAlarm));

            // Switching the hourly basis off sends what was gathered, in one mail.
            new JsonNotifyHelper(file).Save(Settings(true, true, 0));
            // Refresh runs after the save, so the scheduler picks up the hourly basis of 0 from
            // the same file.
            scheduler.Refresh();

            string mail = server.WaitForMessage();
            Assert.Contains("Channel 1 reading 105.5 C is below the low alarm limit", mail);
            Assert.Contains("Channel 2 reading 105.5 C is above the high alarm limit", mail);
        }

        [Fact]
        public void ValidationRejectsBadToAndMissingHost()
        {
            NotifySettingModel model = Settings(true, false, 0);
            // Valid settings give no validation results and no errors.
            Assert.Empty(model.TryValidateObject());
            Assert.False(model.HasErrors);

            // One bad entry in a list of two is enough to fail To; an empty host fails
            // SMTPHostName.
            model.To = "first@example.com; not an address";
            model.SMTPHostName = string.Empty;

            Assert.True(model.HasErrors);
            // GetErrors returns an empty sequence for a valid property such as From, not null,
            // since Cast would throw on null.
            Assert.Equal(new[] { NotifySettingModel.ToErrorMessage }, model.GetErrors("To").Cast<string>());
            Assert.Single(model.GetErrors("SMTPHostName").Cast<string>());
            Assert.Empty(model.GetErrors("From").Cast<string>());
            // TryValidateObject reports the same two failures, flattened to member names and
            // sorted.
            string[] failed = model.TryValidateObject().SelectMany(r => r.MemberNames).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "SMTPHostName", "To" }, failed);

            // Correcting To clears its error at once, with no separate validation call.
            model.To = "first@example.com";
            Assert.Empty(model.GetErrors("To").Cast<string>());
        }

        /// <summary>
        /// Empty text, JSON null and an empty JSON array all count as a file with no settings.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("null")]
        [InlineData("[]")]
        public void SettingsFileWithNoSettingsOpensTheDialogEmpty(string content)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "EmailConfig.json");
            File.WriteAllText(file, content);

            // The dialog must still hold a model even then, with its fields unset.
            var dialog = new NotificationViewModel(new JsonNotifyHelper(file), file);

            Assert.NotNull(dialog.NotifydataModel);
            Assert.Null(dialog.NotifydataModel.SMTPHostName);
        }

        /// <summary>
        /// A minimal SMTP server on 127.0.0.1 that records each message (envelope and data).
        /// </summary>
        private sealed class LoopbackSmtpServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back once the listener has
            /// started.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Carries finished messages from the server task to the test thread.
            /// </summary>
            private readonly BlockingCollection<string> messages = new BlockingCollection<string>();

            public LoopbackSmtpServer()
            {
                listener.Start();
                // Serves on a pool thread, so the test can send and wait at the same time.
                Task.Run(() => Serve());
            }

            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            public string WaitForMessage()
            {
                // The timeout turns a mail that never arrives into a failed assertion instead of a
                // hang.
                Assert.True(messages.TryTake(out string message, TimeSpan.FromSeconds(20)), "no mail arrived");
                return message;
            }

            /// <summary>
            /// Stopping the listener makes a blocked AcceptTcpClient throw, which ends Serve.
            /// </summary>
            public void Dispose() => listener.Stop();

            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        // One client at a time: each connection is served to its end before the
                        // next one is accepted.
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            // The ten-second timeouts make a stalled client throw instead of
                            // blocking; the exception ends the whole loop.
                            client.ReceiveTimeout = client.SendTimeout = 10000;
                            Converse(client.GetStream());
                        }
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped or a client went away.
                }
            }

            private void Converse(NetworkStream stream)
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                // SMTP needs CRLF line ends, and AutoFlush sends each reply at once.
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                StringBuilder message = new StringBuilder();
                // The client waits for this 220 greeting before it sends EHLO.
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Commands are matched in upper case, so "quit" or "Data" are recognised too.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 end with .");
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            // A quoted-printable soft line break joins the line to the next.
                            if (line.EndsWith("="))
                            {
                                // Only the trailing = is dropped, so a sentence that was wrapped
                                // in the body comes back whole for Contains.
                                message.Append(line, 0, line.Length - 1);
                            }
                            else
                            {
                                message.AppendLine(line);
                            }
                        }
                        // The message is queued once its data ends, and the buffer is cleared for
                        // any further message on the same connection.
                        messages.Add(message.ToString());
                        message.Clear();
                    }
                    else
                    {
                        // Commands other than DATA and QUIT, such as MAIL FROM and RCPT TO, are
                        // kept in the message so tests can check the envelope.
                        message.AppendLine(line);
                    }
                    // Every command that does not end the session gets a 250, with EHLO and HELO
                    // answered by a host greeting; after DATA this acknowledges the message.
                    writer.WriteLine(command.StartsWith("EHLO") || command.StartsWith("HELO") ? "250 localhost" : "250 OK");
                }
            }
        }
    }
}
