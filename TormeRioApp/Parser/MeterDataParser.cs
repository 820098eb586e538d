#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TormeRio.App.Model;
using TormeRio.Common.Constants;
using TormeRio.Common.LoggingConstants;

#endregion Namespaces

namespace TormeRio.App.Parser
{
    /// <summary>
    /// Parses one meter frame of 14 characters: kind, channel (hex digit), unit number, polarity,
    /// decimal position and the 8-character reading.
    /// </summary>
    public class MeterDataParser : IParser
    {
        /// <summary>
        /// Position 0 of every meter frame.
        /// </summary>
        public const char FrameKind = '4';

        /// <summary>
        /// Reading codes the meter sends in place of a number, and the text each one shows as.
        /// </summary>
        public static readonly IDictionary<string, string> SpecialReadings = new Dictionary<string, string>
        {
            { ParserConstants.Tungsten, ParserConstants.TungstenValue },
            { ParserConstants.Sodium, ParserConstants.SodiumValue },
            { ParserConstants.Fluorescent, ParserConstants.FluorescentValue },
            { ParserConstants.Mercury, ParserConstants.MercuryValue },
            { ParserConstants.Blank, ParserConstants.BlankValue },
            { ParserConstants.OutofRange1, ParserConstants.OutofRangeValue1 },
            { ParserConstants.OutofRange2, ParserConstants.OutofRangeValue2 }
        };

        /// <summary>
        /// Multiplier for each decimal digit 0..9 at decimalindicatorPosition.
        /// </summary>
        private static readonly double[] DecimalMultipliers =
        {
            ParserConstants.DecimalZero, ParserConstants.DecimalOne, ParserConstants.DecimalTwo,
            ParserConstants.DecimalThree, ParserConstants.DecimalFour, ParserConstants.DecimalFive,
            ParserConstants.DecimalSix, ParserConstants.DecimalSeven, ParserConstants.DecimalEight,
            ParserConstants.DecimalNine
        };

        /// <summary>
        /// The special code a reading field ends with, or null for a numeric reading.
        /// </summary>
        public static string FindSpecialReading(string reading)
        {
            return SpecialReadings.Keys.FirstOrDefault(code => reading.EndsWith(code, StringComparison.Ordinal));
        }

        /// <summary>
        /// One frame gives one (channel id, reading) pair. The reading is written in the current
        /// culture, as ChannelData.ChartValue and the alarm check read it back.
        /// </summary>
        public List<KeyValuePair<int, ChannelData>> processData(string textToParse)
        {
            int channelId = int.Parse(textToParse.Substring(ParserConstants.One, ParserConstants.One), NumberStyles.HexNumber);
            var unit = (EnumUnits.Unit)int.Parse(textToParse.Substring(ParserConstants.Two, ParserConstants.Two), CultureInfo.InvariantCulture);
            string reading = textToParse.Substring(ParserConstants.valueindicatorPosition);
            string special = FindSpecialReading(reading);
            string value;
            if (special != null)
            {
                value = SpecialReadings[special];
            }
            else
            {
                // decimal keeps the places the meter shows, e.g. 246 with DecimalOne is 24.6 and
                // 200 is 20.0.
                decimal scaled = long.Parse(reading, CultureInfo.InvariantCulture)
                    * (decimal)DecimalMultipliers[textToParse[ParserConstants.decimalindicatorPosition] - '0'];
                value = (textToParse[ParserConstants.Four] == '1' ? -scaled : scaled).ToString();
            }
            var data = new ChannelData
            {
                ChannelID = channelId,
                Value = value,
                Unit = UnitText(unit),
                DeviceDateTime = DateTime.Now
            };
            return new List<KeyValuePair<int, ChannelData>> { new KeyValuePair<int, ChannelData>(channelId, data) };
        }

        /// <summary>
        /// The unit's Description where it has one, else its name.
        /// </summary>
        private static string UnitText(EnumUnits.Unit unit)
        {
            var description = typeof(EnumUnits.Unit).GetField(unit.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return description?.Description ?? unit.ToString();
        }
    }
}
