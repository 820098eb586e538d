using System;
using System.Globalization;

namespace TormeRio.App.EmailNotification
{
    /// <summary>
    /// The notification for a reading above the high or below the low alarm limit.
    /// </summary>
    public class AlarmNotificationMessage : INotificationMessage
    {
        private readonly int channelId;
        private readonly string value;
        private readonly string unit;
        private readonly DateTime time;
        private readonly NotificationType type;

        /// <summary>
        /// Creates the message for one alarm reading.
        /// </summary>
        /// <param name="channelId">The channel of the reading.</param>
        /// <param name="value">The reading.</param>
        /// <param name="unit">The unit of the reading.</param>
        /// <param name="time">When the reading was taken.</param>
        /// <param name="type">HighAlarm or LowAlarm.</param>
        public AlarmNotificationMessage(int channelId, string value, string unit, DateTime time, NotificationType type)
        {
            this.channelId = channelId;
            this.value = value;
            this.unit = unit;
            this.time = time;
            this.type = type;
        }

        public string GetMessage()
        {
            string limit = type == NotificationType.HighAlarm ? "above the high" : "below the low";
            return string.Format(CultureInfo.CurrentCulture, "{0}: Channel {1} reading {2} {3} is {4} alarm limit.",
                time.ToString(CultureInfo.CurrentCulture), channelId, value, unit, limit);
        }

        public NotificationType GetMessageType()
        {
            return type;
        }
    }
}
