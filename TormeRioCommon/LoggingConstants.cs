/*
 * Defines the measurement units a reading can carry, together with the settings and file paths
 * used for logging and help. Each Unit member pairs a fixed number with an optional display label
 * held in a DescriptionAttribute. LoggingConstants mixes const members, which are compiled into
 * referencing code, with writable static fields that the type initializer sets in textual order.
 * LocalAppDataPath is declared before LogFileName and SampleRateLogTraceFileName, which join it
 * with AppDataFolderName and append a fixed file name; moving it below them would hand
 * Path.Combine a null and throw. The help path is built from the directory holding the entry
 * assembly.
 */
using System;
using System.IO;
using System.Reflection;

namespace TormeRio.Common
{
    namespace LoggingConstants
    {
        /// <summary>
        /// The class only contains the enum, so the type is written as EnumUnits.Unit wherever it
        /// is used.
        /// </summary>
        public class EnumUnits
        {
            /// <summary>
            /// Every value is assigned explicitly and runs from 0 to 179 without gaps; a stored or
            /// transmitted integer keeps its meaning only while these numbers stay the same, so
            /// members should not be renumbered.
            /// </summary>
            public enum Unit
            {
                /// <summary>
                /// NOUNIT has the value zero, so it is what default(Unit) and any uninitialised
                /// Unit field hold. Its label is empty: the reading has no unit.
                /// </summary>
                [System.ComponentModel.Description("")]
                NOUNIT = 0,
                /// <summary>
                /// This label starts with a superscript zero character, which is not the single ℃
                /// character used by the dew-point and wet-bulb labels further down, so a text
                /// search for one will not find the other.
                /// </summary>
                [System.ComponentModel.Description("⁰C")]
                DEGREEC = 1,
                [System.ComponentModel.Description("⁰F")]
                DEGREEF = 2,
                /// <summary>
                /// PERCENT's label is a prefix of the RHPERCENT, O2PERCENT and SaltPercent labels,
                /// so matching by prefix on "%" hits all four; only an exact comparison picks one.
                /// </summary>
                [System.ComponentModel.Description("%")]
                PERCENT = 3,
                [System.ComponentModel.Description("%RH")]
                RHPERCENT = 4,
                /// <summary>
                /// pH and many later members have no Description attribute, so a lookup of that
                /// attribute on them finds nothing.
                /// </summary>
                pH = 5,
                [System.ComponentModel.Description("%O2")]
                O2PERCENT = 6,
                [System.ComponentModel.Description("mg/L")]
                mgL = 7,
                /// <summary>
                /// The member ms and the member mS (14) differ only in letter case; C# treats them
                /// as separate members, but a case-insensitive name match cannot tell them apart,
                /// and the same holds for pF (104) and PF (159).
                /// </summary>
                [System.ComponentModel.Description("m/S")]
                ms = 8,
                knot = 9,
                [System.ComponentModel.Description("Km/h")]
                kmh = 10,
                [System.ComponentModel.Description("Ft/min")]
                ftmin = 11,
                mph = 12,
                uS = 13,
                mS = 14,
                LUX = 15,
                [System.ComponentModel.Description("Ft-cd")]
                Ftcd = 16,
                dB = 17,
                mV = 18,
                PPM = 19,
                mg = 20,
                Tesla = 21,
                BAR = 22,
                PSI = 23,
                [System.ComponentModel.Description("cm Hg")]
                cmHg = 24,
                [System.ComponentModel.Description("inch H2O")]
                inchH2O = 25,
                ATP = 26,
                RPM = 27,
                [System.ComponentModel.Description("In/min")]
                Inmin = 28,
                [System.ComponentModel.Description("CM/min")]
                CMmin = 29,
                COUNT = 30,
                HZ = 31,
                DEG = 32,
                KHZ = 33,
                /// <summary>
                /// The DC labels here pair with the AC members ACV, ACuA, ACA and ACmA below, which
                /// share the unit text but carry an "(AC)" suffix.
                /// </summary>
                [System.ComponentModel.Description("V (DC)")]
                V = 34,
                [System.ComponentModel.Description("uA (DC)")]
                uA = 35,
                [System.ComponentModel.Description("A (DC)")]
                A = 36,
                [System.ComponentModel.Description("mA (DC)")]
                mA = 37,
                Ohm = 38,
                [System.ComponentModel.Description("K Ohm")]
                KOHM = 39,
                [System.ComponentModel.Description("M Ohm")]
                MOHM = 40,
                mH = 41,
                H = 42,
                nf = 43,
                uF = 44,
                Hfe = 45,
                DIODE = 46,
                WATT = 47,
                kW = 48,
                /// <summary>
                /// ACmV has a label with an AC suffix, while its DC counterpart mV (18) has no
                /// Description at all.
                /// </summary>
                [System.ComponentModel.Description("mV (AC)")]
                ACmV = 49,
                [System.ComponentModel.Description("V (AC)")]
                ACV = 50,
                [System.ComponentModel.Description("uA (AC)")]
                ACuA = 51,
                [System.ComponentModel.Description("A (AC)")]
                ACA = 52,
                [System.ComponentModel.Description("mA (AC)")]
                ACmA = 53,
                COS = 54,
                Kg = 55,
                Lb = 56,
                g = 57,
                oz = 58,
                N = 59,
                [System.ComponentModel.Description("M/Min")]
                MMin = 60,
                Hour = 61,
                Min = 62,
                VA = 63,
                /// <summary>
                /// The label includes the product of volts and amps in parentheses, so it is longer
                /// than the member name.
                /// </summary>
                [System.ComponentModel.Description("KVA (K(V*A))")]
                KVA = 64,
                /// <summary>
                /// KWHR has the label "KW/Hr", whereas kW (48) and Whr (152) have no labels, so
                /// related power and energy units do not share a labelling style.
                /// </summary>
                [System.ComponentModel.Description("KW/Hr")]
                KWHR = 65,
                mF = 66,
                MHz = 67,
                uH = 68,
                dbm = 69,
                Red = 70,
                Green = 71,
                Blue = 72,
                Saturation = 73,
                [System.ComponentModel.Description("m SEC")]
                mSEC = 74,
                [System.ComponentModel.Description("u SEC")]
                uSEC = 75,
                SEC = 76,
                [System.ComponentModel.Description("Kg/cm2")]
                kgcm2 = 77,
                [System.ComponentModel.Description("mm/Hg")]
                mmHg = 78,
                [System.ComponentModel.Description("M H2O")]
                MeterH2O = 79,
                [System.ComponentModel.Description("inch Hg")]
                inchHg = 80,
                [System.ComponentModel.Description("kg cm")]
                kgcm = 81,
                [System.ComponentModel.Description("Lb inch")]
                Lbinch = 82,
                [System.ComponentModel.Description("N cm")]
                Ncm = 83,
                CMM = 84,
                CFM = 85,
                [System.ComponentModel.Description("m BAR")]
                mBAR = 86,
                Pa = 87,
                kPa = 88,
                [System.ComponentModel.Description("um Hg")]
                umHg = 89,
                TORR = 90,
                hPa = 91,
                [System.ComponentModel.Description("m/Sec2")]
                mSec2 = 92,
                [System.ComponentModel.Description("mm/Sec")]
                mmSec = 93,
                mm = 94,
                [System.ComponentModel.Description("cm/Sec")]
                cmSec = 95,
                inch = 96,
                [System.ComponentModel.Description("Ft/Sec2")]
                Ftsec2 = 97,
                [System.ComponentModel.Description("inch/Sec")]
                inchSec = 98,
                Lum = 99,
                M2 = 100,
                Ft2 = 101,
                [System.ComponentModel.Description("%Salt")]
                SaltPercent = 102,
                Hue = 103,
                pF = 104,
                Q = 105,
                D = 106,
                [System.ComponentModel.Description("V/m")]
                Vm = 107,
                [System.ComponentModel.Description("mW/cm2")]
                mWcm2 = 108,
                [System.ComponentModel.Description("W/m2")]
                Wm2 = 109,
                [System.ComponentModel.Description("uW/cm2")]
                uWcm2 = 110,
                [System.ComponentModel.Description("m OHM")]
                mOHM = 111,
                [System.ComponentModel.Description("u tesla")]
                utesla = 112,
                [System.ComponentModel.Description("m gauss")]
                mgauss = 113,
                [System.ComponentModel.Description("u gauss")]
                ugauss = 114,
                /// <summary>
                /// The label keeps a trailing space, so text compared with it has to include that
                /// space or be trimmed on both sides.
                /// </summary>
                [System.ComponentModel.Description("Gauss ")]
                Gauss = 115,
                /// <summary>
                /// The block from KACV to TVARh (116 to 140) has no labels.
                /// </summary>
                KACV = 116,
                MACV = 117,
                KACA = 118,
                MACA = 119,
                MW = 120,
                GW = 121,
                TW = 122,
                MVA = 123,
                GVA = 124,
                TVA = 125,
                KVAR = 126,
                MVAR = 127,
                GVAR = 128,
                TVAR = 129,
                MWh = 130,
                GWh = 131,
                TWh = 132,
                KVAh = 133,
                MVAh = 134,
                GVAh = 135,
                TVAh = 136,
                KVARh = 137,
                MVARh = 138,
                GVARh = 139,
                TVARh = 140,
                UVI = 141,
                NTU = 142,
                [System.ComponentModel.Description("m tesla")]
                mtesla = 143,
                [System.ComponentModel.Description("M3/H")]
                M3H = 144,
                [System.ComponentModel.Description("Lit/H")]
                LitH = 145,
                VAR = 146,
                [System.ComponentModel.Description("Wh/m^2")]
                Whm2 = 147,
                [System.ComponentModel.Description("Wh/m^2/h")]
                Whm2h = 148,
                /// <summary>
                /// Btuft2h is labelled with "*" and Btuft2xh with "/", so the member names do not
                /// follow the operator shown in the labels.
                /// </summary>
                [System.ComponentModel.Description("Btu/ft^2*h")]
                Btuft2h = 149,
                [System.ComponentModel.Description("Btu/ft^2/h")]
                Btuft2xh = 150,
                [System.ComponentModel.Description("Btu/ft^2")]
                Btuft2 = 151,
                Whr = 152,
                [System.ComponentModel.Description("mW/m^2")]
                mWm2 = 153,
                [System.ComponentModel.Description("uW/m^2")]
                uWm2 = 154,
                [System.ComponentModel.Description("u OHM")]
                uOHM = 155,
                /// <summary>
                /// These names use an underscore and are separate from dB (17) and dbm (69).
                /// </summary>
                db_B = 156,
                db_A = 157,
                db_C = 158,
                PF = 159,
                Meter = 160,
                Feet = 161,
                PFH = 162,
                PPM_CO = 163,
                PPM_CO2 = 164,
                /// <summary>
                /// The dew-point and wet-bulb labels use the single ℃ and ℉ characters followed by
                /// an underscore and a suffix.
                /// </summary>
                [System.ComponentModel.Description("℃_DEW")]
                DEWDEGREEC = 165,
                [System.ComponentModel.Description("℉_DEW")]
                DEWDEFREEF = 166,
                [System.ComponentModel.Description("℃_WET")]
                WETDEGREEC = 167,
                [System.ComponentModel.Description("℉_WET")]
                WETDEGREEF = 168,
                KV = 169,
                [System.ComponentModel.Description("ug/m^3")]
                ugm3 = 170,
                [System.ComponentModel.Description("mg/m^3")]
                mgm3 = 171,
                CF = 172,
                nS = 173,
                M = 174,
                Km = 175,
                /// <summary>
                /// The label adds a slash that the member name leaves out.
                /// </summary>
                [System.ComponentModel.Description("rev/s")]
                revs = 176,
                [System.ComponentModel.Description("mV/m")]
                mVm = 177,
                [System.ComponentModel.Description("uA/m")]
                uAm = 178,
                /// <summary>
                /// This is the highest value; a member added after it with no explicit value would
                /// get 180, one more than this, by C# enum rules.
                /// </summary>
                [System.ComponentModel.Description("mA/m")]
                mAm = 179
            }
        }

        /// <summary>
        /// LoggingConstants are defined in this class.
        /// </summary>
        public class LoggingConstants
        {
            /// <summary>
            /// LoggingLevel Definition
            /// </summary>
            public static string LoggingLevel = "5";
            /// <summary>
            /// MaxLog files is the file size limitation of log file
            /// </summary>
            public static string LogFileSize = "100000000";
            /// <summary>
            /// MaxLogFileBackups Represents the maximum number of log files.
            /// </summary>
            public const int MaxLogFileBackups = 100000;
            /// <summary>
            /// DataFromFlatFilesInterval
            /// </summary>
            public static long DataFromFlatFilesInterval = 3600000;
            /// <summary>
            /// UserApplicationPath, Common User Application Path
            /// </summary>
            public static string UserApplicationPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            /// <summary>
            /// AppDataFolderName and common users path property
            /// </summary>
            public const string AppDataFolderName = "407001-PRO";
            /// <summary>
            /// The local application data folder, which holds the application logs
            /// </summary>
            public static string LocalAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            /// <summary>
            /// Application Log File path.
            /// </summary>
            public static string LogFileName = System.IO.Path.Combine(LocalAppDataPath, AppDataFolderName) + "\\407001Pro.log";
            /// <summary>
            /// The Sample Rate Trace Log file path.
            /// </summary>
            public static string SampleRateLogTraceFileName = System.IO.Path.Combine(LocalAppDataPath, AppDataFolderName) + "\\407001ProSampleRateLogTrace.log";
            /// <summary>
            /// PelrariaHelFile
            /// </summary>
            public const string PelrariaHelFile = "Pelraria Instruments";
            /// <summary>
            /// helpPdfFileName Path of Help file.
            /// </summary>
            public static string helpPdfFileName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\Help\407001PRO-SW-HELP-EN_V1.0.pdf";
        }
    }
}
