/*
 * Holds compile-time constants grouped by area: chart defaults and marker sizes, display column
 * names and formats, parser scale factors and marker strings, sample-rate prompts and choices, and
 * the text of a serial-port lookup query. It also defines an enum that marks a data point as past,
 * present, future or none. Nothing here holds state or runs code, since every member is a const or
 * an enum value. Referencing assemblies compile these values in, so they must be rebuilt when one
 * changes.
 */
namespace TormeRio.Common.Constants
{
    public class ChartConstants
    {
        public const long DefaultAxisMax = 100;
        public const long DefaultAxisMin = 0;
        public const long DefaultAxisRange = 25;
        public const int DefaultAlarmMax = 100;
        public const int DefaultAlarmMin = 0;
        /// <summary>
        /// The value ends in a hyphen, so text appended to it reads as, for example, Channel-3.
        /// </summary>
        public const string DefaultChartChannelName = "Channel-";
        public const double Pagewidth = 1190;
        public const double Pageheight = 793.92;
        public const double SmallEllipse = 4;
        public const double MediumEllipse = 7;
        public const double HighEllipse = 10;
        public const double MaxEllipse = 25;
    }
    public class ConfigurationConstants
    {
        public const double Height = 300d;
        public const double Width = 300d;
        public const double Top = 100d;
        public const double Left = 100d;
    }

    public class DisplayConstants
    {
        public const int DateTimeColumnPosition = 0;
        public const string DateTimeColumnName = "Date Time";
        public const string DateColumnName = "Date";
        public const string TimeColumnName = "Time";
        public const string ChannelNameStartsWith = "Ch";
        /// <summary>
        /// The leading newline puts the label on its own line when it is appended after other text,
        /// such as a channel name; ChannelValueDisplay works the same way.
        /// </summary>
        public const string ChannelUnitDisplay = "\nUnit";
        public const string ChannelValueDisplay = "\nValue";
        public const int ChartMaximumDataPoints = 1000;
        /// <summary>
        /// Uses the file-dialog filter format of description and pattern pairs separated by bars,
        /// which gives two choices: .csv files and .txt files.
        /// </summary>
        public const string SupportedImportFiles = "CSV Comma delimited|*.csv|Plain Text|*.txt";
        public const string DateFormat = "MM-dd-yyyy";
        /// <summary>
        /// HH gives a 24-hour clock, while hh with tt gives a 12-hour clock with a designator, so
        /// 14:05:09 renders as 14:05:09 here and as 02:05:09 PM with TimeFormatFor12Hours in a
        /// culture whose designator is PM.
        /// </summary>
        public const string TimeFormatFor24Hours = "HH:mm:ss";
        public const string TimeFormatFor12Hours = "hh:mm:ss tt";
        public const int ChartMaximumDataTimePoints = 3600;
        public const double ChartDefaultSampleRate = 1.0;
        public const string PositionColumnName = "Line #";
        public const string Alarm = "Alarm";
        public const string NoDataSymbol = "---";
        //Print 0n page
        public const int PrintcolfromIndex = 0;
        public const int PrintcoltoIndex = 8;
        //Space char
        public const string spaceChar = " ";
    }

    public class ParserConstants
    {
        public const int Zero = 0;
        public const int One = 1;
        public const int Two = 2;
        public const int Three = 3;
        public const int Four = 4;
        public const int Five = 5;
        public const int Six = 6;
        public const int Seven = 7;
        public const int Eight = 8;
        public const int Nine = 9;
        public const int Ten = 10;
        public const int Eleven = 11;
        public const int Twelve = 12;
        public const int Thirteen = 13;
        public const int Fourteen = 14;
        public const int Fifteen = 15;
        public const int Sixteen = 16;
        public const int Seventeen = 17;
        public const int decimalindicatorPosition = 5;
        public const int valueindicatorPosition = 6;
        public const int maximumDataLength = 14;
        public const int minimumPaddingDataLength = 10;
        public const string FirstColumnName = "Date & Time";
        public const string ChannelColumnNameStartWith = "Channel ";
        /// <summary>
        /// DecimalZero to DecimalSix equal ten to the power of minus their number, so a raw 12345
        /// times DecimalTwo gives 123.45 within double precision; the three members after them are
        /// 10, 100 and 1000 instead.
        /// </summary>
        public const double DecimalZero = 1;
        public const double DecimalOne = 0.1;
        public const double DecimalTwo = 0.01;
        public const double DecimalThree = 0.001;
        public const double DecimalFour = 0.0001;
        public const double DecimalFive = 0.00001;
        public const double DecimalSix = 0.000001;
        public const double DecimalSeven = 10;
        public const double DecimalEight = 100;
        public const double DecimalNine = 1000;
        /// <summary>
        /// Each light-source kind has two constants, a single-letter value here and a
        /// four-character text below; they are paired only by name, and nothing in this class links
        /// them.
        /// </summary>
        public const string TungstenValue = "L";
        public const string SodiumValue = "S";
        public const string FluorescentValue = "F";
        public const string MercuryValue = "C";
        public const string BlankValue = "";
        public const string OutofRangeValue1 = "0.00";
        public const string OutofRangeValue2 = "0.00";
        public const string Tungsten = "8???";
        public const string Sodium = "1???";
        public const string Fluorescent = "9???";
        public const string Mercury = "4???";
        public const string Blank = "????";
        /// <summary>
        /// The two out-of-range texts are four up arrows and four down arrows, while
        /// OutofRangeValue1 and OutofRangeValue2 above hold the same text.
        /// </summary>
        public const string OutofRange1 = "↑↑↑↑";
        public const string OutofRange2 = "↓↓↓↓";
        public const string Source = "Source";
    }

    public class SampleRateConstants
    {
        public const string SRWarningMessage = "Do you want to save the existing data before before performing this operation ?";
        public const string SRDownloadMessage = "Do you want to save the data in this format ?";
        public const string SRCaption = "Warning";
        public const string Hour = "Hours";
        public const string Mins = "Minutes";
        public const string Secs = "Seconds";
        public const string MilliSecs = "Milliseconds";
        public const int DefaultMaxWaitTime = 10;
        public const int defaultSampleRate = 1;
        public const int selectedIndexSR = 1;
        public const int selectedIndexSRType = 0;
        /// <summary>
        /// These match the tt designator used by TimeFormatFor12Hours only in cultures whose
        /// designators are AM and PM.
        /// </summary>
        public const string TimeFormatAM = "AM";
        public const string TimeFormatPM = "PM";

    }
    public static class ComPortConstants
    {
        /// <summary>
        /// This is the WMI namespace in which the MSSerial_PortName class is queried; the WQL query
        /// returns every instance, and PortName is the property read from each result.
        /// </summary>
        public const string ComPortRoot = @"root\WMI";
        public const string ComPortQueries = "SELECT * FROM MSSerial_PortName";
        public const string ComPortName = "PortName";
    }
    #region Enums
    /// <summary>
    /// The explicit values 0 to 3 keep the numbering fixed if members are reordered, and
    /// default(DataPointEnum) is Past because Past is zero.
    /// </summary>
    public enum DataPointEnum
    {
        Past = 0,
        Present = 1,
        Future = 2,
        None = 3
    }
    #endregion
}
