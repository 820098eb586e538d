#region Namespaces

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LoggerApp;
using TormeRio.Common.Constants;

#endregion Namespaces

namespace TormeRio.App.Parser.Formatter
{
    /// <summary>
    /// Cuts the meter's serial text into frames: STX, 14 characters, CR. Only valid frames are
    /// handed on, without their STX and CR.
    /// </summary>
    public class DataFormatter
    {
        private const char StartOfText = '\u0002';
        private const char CarriageReturn = '\r';

        /// <summary>
        /// Returns the complete, valid frames in the text. Through the ref it hands back the
        /// unfinished frame at the end (STX with at most 14 characters and no CR yet), or an empty
        /// text. Text before the first STX and broken frames are dropped.
        /// </summary>
        public List<string> ValidateAndFormat(ref string data)
        {
            var frames = new List<string>();
            string[] parts = data.Split(StartOfText);
            string remainder = string.Empty;
            // parts[0] is whatever came before the first STX.
            for (int index = 1; index < parts.Length; index++)
            {
                int end = parts[index].IndexOf(CarriageReturn);
                if (end < 0 && index == parts.Length - 1 && parts[index].Length <= ParserConstants.maximumDataLength)
                {
                    remainder = StartOfText + parts[index];
                }
                else if (end >= 0 && IsValidFrame(parts[index].Substring(0, end)))
                {
                    frames.Add(parts[index].Substring(0, end));
                }
                else
                {
                    Logging.LogMessages(this, "Invalid frame rejected: " + parts[index], Logging.LogMessageType.WarningType);
                }
            }
            data = remainder;
            return frames;
        }

        /// <summary>
        /// Kind '4', channel 1..C, two-digit unit, polarity 0 or 1, decimal digit, then an 8-digit
        /// reading or one that ends with a special reading code.
        /// </summary>
        private static bool IsValidFrame(string frame)
        {
            if (frame.Length != ParserConstants.maximumDataLength || frame[0] != MeterDataParser.FrameKind)
            {
                return false;
            }
            string reading = frame.Substring(ParserConstants.valueindicatorPosition);
            return int.TryParse(frame.Substring(ParserConstants.One, ParserConstants.One), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int channel)
                && channel >= ParserConstants.One && channel <= ParserConstants.Twelve
                && IsDigit(frame[ParserConstants.Two]) && IsDigit(frame[ParserConstants.Three])
                && (frame[ParserConstants.Four] == '0' || frame[ParserConstants.Four] == '1')
                && IsDigit(frame[ParserConstants.decimalindicatorPosition])
                && (reading.All(IsDigit) || MeterDataParser.FindSpecialReading(reading) != null);
        }

        private static bool IsDigit(char character) => character >= '0' && character <= '9';
    }
}
