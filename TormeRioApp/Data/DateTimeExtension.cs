using System;

namespace TormeRio.App.Data
{
    /// <summary>
    /// DateTime helpers for the sampling timer.
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// Rounds to the nearest whole second, so 10:00:00.600 gives 10:00:01 and 10:00:01.200
        /// gives 10:00:01. The Kind is kept.
        /// </summary>
        public static DateTime RoundToSeconds(this DateTime dateTime)
        {
            long seconds = (dateTime.Ticks + TimeSpan.TicksPerSecond / 2) / TimeSpan.TicksPerSecond;
            return new DateTime(seconds * TimeSpan.TicksPerSecond, dateTime.Kind);
        }
    }
}
