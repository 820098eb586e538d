using TormeRio.App.EmailNotification.Notifier;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TormeRio.App.EmailNotification
{
    /// <summary>
    /// Decides which alarm messages are sent and when. A HighAlarm message is sent only when the
    /// High flag is set and a LowAlarm one only when Low is set; they are sent at once, or, when
    /// HourlyBasis is above zero, gathered and sent together once every HourlyBasis hours.
    /// Sending runs in the background, one e-mail after another in the order they were handed in.
    /// </summary>
    public class NotificationScheduler
    {
        private readonly INotificationSetting notificationSetting;
        private readonly INotification notification;
        private readonly List<INotificationMessage> pendingMessages = new List<INotificationMessage>();
        private readonly object sync = new object();
        private Task sending = Task.FromResult(0);
        private Timer hourlyTimer;

        /// <summary>
        /// Creates the scheduler over the settings and the sender.
        /// </summary>
        /// <param name="notificationSetting">The e-mail settings.</param>
        /// <param name="notification">The sender.</param>
        public NotificationScheduler(INotificationSetting notificationSetting, INotification notification)
        {
            this.notificationSetting = notificationSetting;
            this.notification = notification;
            ResetTimer();
        }

        /// <summary>
        /// Hands in an alarm message; it is sent, gathered or dropped as the settings say.
        /// </summary>
        /// <param name="notificationMessage">The alarm message.</param>
        public void AddNotification(INotificationMessage notificationMessage)
        {
            EmailConfig config = notificationSetting.GetSetting();
            bool wanted = notificationMessage.GetMessageType() == NotificationType.HighAlarm ? config.High : config.Low;
            if (!wanted)
            {
                return;
            }
            if (config.HourlyBasis > 0)
            {
                lock (sync)
                {
                    pendingMessages.Add(notificationMessage);
                }
            }
            else
            {
                Send(notificationMessage.GetMessage());
            }
        }

        /// <summary>
        /// Reads the settings again and restarts the hourly sending to follow them.
        /// </summary>
        public void Refresh()
        {
            notificationSetting.Refresh();
            ResetTimer();
        }

        private void ResetTimer()
        {
            int hours = notificationSetting.GetSetting().HourlyBasis;
            lock (sync)
            {
                hourlyTimer?.Dispose();
                hourlyTimer = hours > 0 ? new Timer(SendPending, null, TimeSpan.FromHours(hours), TimeSpan.FromHours(hours)) : null;
            }
            if (hours <= 0)
            {
                // Messages gathered before the hourly sending was switched off go out now.
                SendPending(null);
            }
        }

        private void SendPending(object state)
        {
            string message;
            lock (sync)
            {
                if (pendingMessages.Count == 0)
                {
                    return;
                }
                message = string.Join(Environment.NewLine, pendingMessages.Select(m => m.GetMessage()));
                pendingMessages.Clear();
            }
            Send(message);
        }

        private void Send(string message)
        {
            lock (sync)
            {
                sending = sending.ContinueWith(t =>
                {
                    notificationSetting.UpdateMessage(message);
                    notification.Notify(notificationSetting);
                });
            }
        }
    }
}
