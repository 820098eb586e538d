using System;
using TormeRio.Common.Constants;

namespace TormeRio.App.Converter
{
    /// <summary>
    /// Conversions of the channel grid's texts.
    /// </summary>
    public static class ChannelConvertor
    {
        /// <summary>
        /// The format a time text was written in: the 12-hour one when it ends with AM or PM, else
        /// the 24-hour one.
        /// </summary>
        public static string DetectTimeFormat(string timeText)
        {
            string time = (timeText ?? string.Empty).Trim();
            return time.EndsWith(SampleRateConstants.TimeFormatAM, StringComparison.OrdinalIgnoreCase)
                || time.EndsWith(SampleRateConstants.TimeFormatPM, StringComparison.OrdinalIgnoreCase)
                ? DisplayConstants.TimeFormatFor12Hours
                : DisplayConstants.TimeFormatFor24Hours;
        }
    }
}
