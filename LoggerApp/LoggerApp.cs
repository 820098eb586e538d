/*
 * Sets up log4net with size-rolling file appenders on the root logger and offers static helpers
 * that build timestamped messages and write them through it. DeviceLogger.ConfigureTracer and
 * Logging.ConfigureLogger each attach one appender to the root, and root appenders receive events
 * from every logger in the repository, so a message from either class reaches every file
 * configured so far. Logging keeps two static values shared by all callers: the level set by
 * ConfigureLogger, which gates LogMessages, and the current logger chosen by ClassName before each
 * write. SampleRateDataLogger bypasses log4net and appends lines directly to the file path that
 * DeviceLogger's appender also uses.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using TormeRio.Common.LoggingConstants;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace LoggerApp
{
    public class DeviceLogger
    {
        /// <summary>
        /// Named after the DeviceLogger type and given no appender of its own, so where its output
        /// lands depends on what has been added to the root.
        /// </summary>
        public static readonly log4net.ILog DeviceLog = LogManager.GetLogger(typeof(DeviceLogger));

        public static void ConfigureTracer()
        {
            var root = ((Hierarchy) LogManager.GetRepository())
                .Root;

            root.AddAppender(GetFileAppender());
            root.Repository.Configured = true;
        }

        private static FileAppender GetFileAppender()
        {
            // Rolls by size: once the file passes MaxFileSize bytes it becomes a numbered backup,
            // keeping at most MaxSizeRollBackups of them, while StaticLogFileName keeps the active
            // file at the fixed name.
            var traceAppender = new RollingFileAppender
            {
                Name = "RollingLogFileAppender2",
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = LoggingConstants.MaxLogFileBackups,
                MaxFileSize = Convert.ToInt32(LoggingConstants.LogFileSize, CultureInfo.InvariantCulture),
                File = LoggingConstants.SampleRateLogTraceFileName,
                StaticLogFileName = true,
                Layout = new PatternLayout()
            };
            // log4net applies the properties set above only when ActivateOptions runs; without it
            // the appender would not open its file.
            traceAppender.ActivateOptions();

            return traceAppender;
        }

        public static void SampleRateDataLogging(string data)
        {
            var strBuilder = new StringBuilder();
            strBuilder.AppendLine();
            // The timestamp uses the current culture and is followed by the data with no
            // separator; the leading AppendLine starts each entry on its own line.
            strBuilder.Append(DateTime.Now.ToString() + data);

            DeviceLog?.Info(strBuilder.ToString());
        }
    }

    
    public class Logging
    {
        /// <summary>
        /// Smaller values are more severe, and LogMessages writes a message only when its value is
        /// at most the configured level. None is -1, so it passes any level of -1 or more but
        /// matches no case below and writes nothing.
        /// </summary>
        public enum LogMessageType
        {
            WarningType,         // 0
            ErrorType,           // 1
            InformationType ,    // 2
            Debug,               // 3
            Trace, // 4
            None=-1             
        };      

        /// <summary>
        /// The default of 2 lets Warning, Error and Information messages through until
        /// ConfigureLogger replaces it.
        /// </summary>
        private static int loggingLevel = 2;

        private static ILog log;
        public Logging()
        {

        }
        public static void ConfigureLogger(int Level)
        {
            var root = (Hierarchy)LogManager.GetRepository();
            root.Root.AddAppender(GetFileAppender());
            root.Root.Repository.Configured = true;
            loggingLevel = Level;
        }

        
        private static FileAppender GetFileAppender()
        {

            var fileAppender = new RollingFileAppender
            {
                Name = "RollingLogFileAppender1",
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = LoggingConstants.MaxLogFileBackups,
                MaxFileSize = Convert.ToInt32(LoggingConstants.LogFileSize, CultureInfo.InvariantCulture),
                File = LoggingConstants.LogFileName,
                StaticLogFileName = true,
                Layout = new PatternLayout()
            };

            fileAppender.ActivateOptions();

            return fileAppender;
        }

        /// <summary>
        /// Switches the shared static logger to one named by sender.ToString(), so later writes are
        /// attributed to that name; a null sender leaves the previous logger in place.
        /// </summary>
        public static void ClassName(object sender)
        {
            if (sender != null)
            {
                log4net.NDC.Clear();
                log = log4net.LogManager.GetLogger(sender.ToString()); ;
            }
        }

        public static void StartMethod(object sender, string method)
        {
            // Gated on LoggingConstants.LoggingLevel, not on the level passed to ConfigureLogger;
            // only values above 3, such as 4, produce start entries.
            if (short.Parse(LoggingConstants.LoggingLevel, CultureInfo.InvariantCulture) > 3)
            {
                ClassName(sender);
                log4net.NDC.Clear();
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendLine();
                strBuilder.Append("Started ");
                strBuilder.Append(method);
                strBuilder.Append(" at time ");
                strBuilder.Append(DateTime.Now.ToString());
                strBuilder.Append(". The Sender is ");
                strBuilder.Append(sender.ToString());
                log.Info(strBuilder.ToString());
            }
        }

        public static void EndMethod(object sender, string method)
        {
            // Uses the same LoggingConstants gate as StartMethod, so start and end entries appear
            // together or not at all.
            if (short.Parse(LoggingConstants.LoggingLevel, CultureInfo.InvariantCulture) > 3)
            {
                ClassName(sender);
                log4net.NDC.Clear();
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendLine();
                strBuilder.Append("Ended ");
                strBuilder.Append(method);
                strBuilder.Append(" at time ");
                strBuilder.Append(DateTime.Now.ToString());
                strBuilder.Append(". The Sender is ");
                strBuilder.Append(sender.ToString());
                log.Info(strBuilder.ToString());
            }
        }


        public static void LogMessages(object sender, string message, LogMessageType type)
        {
            // Example with level 2: ErrorType (1) and InformationType (2) pass, while Debug (3)
            // and Trace (4) are dropped; level 4 lets all five through.
            if (loggingLevel >= (int)type)
            {
                ClassName(sender);
                var strBuilder = new StringBuilder();
                strBuilder.AppendLine();
                strBuilder.Append("Information: ");
                strBuilder.Append(message);
                strBuilder.Append(" Sender: ");
                strBuilder.Append(sender.ToString());
                strBuilder.Append(" Time: ");
                strBuilder.Append(DateTime.Now);

		        switch (type)
                {
                    // Warnings and errors both go out at log4net's Warn level.
                    case LogMessageType.WarningType:
                    case LogMessageType.ErrorType:
                        {
                            log.Warn(strBuilder.ToString());
                            break;
                        }

                    case LogMessageType.InformationType:
                        {
                            log.Info(strBuilder.ToString());
                            break;
                        }

                    case LogMessageType.Debug:
                        {
                            log.Debug(strBuilder.ToString());
                            break;
                        }
                    case LogMessageType.Trace:
                        {
                            // Trace output discards the header built above and writes only an
                            // invariant timestamp with milliseconds plus the message, without the
                            // sender, at Debug level.
                            strBuilder = new StringBuilder();
                            strBuilder.Append(" Time: ");
                            strBuilder.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                            strBuilder.Append(", Data: ");
                            strBuilder.Append(message);
                            log.Debug(strBuilder.ToString());
                           
                            break;
                        }
                }
            }
        }
    }
    
    public class SampleRateDataLogger
    {
         /// <summary>
         /// Shared static handle, reopened on every call and closed before the call returns.
         /// </summary>
         private static System.IO.FileStream file_strm;

        static SampleRateDataLogger()
        {

        }
        public static void WriteSampleRateDataLog(object strMessage)
        {
            // Any failure, such as an unwritable path, is reported through Logging.LogMessages at
            // Information level, so it is recorded only when Logging's level is 2 or more, and it
            // is never rethrown.
            try
            {

                // The first call creates the file, then every call writes its message.
                if (!(System.IO.File.Exists(LoggingConstants.SampleRateLogTraceFileName)))
                {
                    // File.Create leaves the new file open, so it is closed at once before the
                    // append stream below opens it again.
                    file_strm = System.IO.File.Create(LoggingConstants.SampleRateLogTraceFileName);
                    file_strm.Close();
                }
                // Append mode places each write at the end of the file, so earlier entries are
                // kept.
                file_strm = new System.IO.FileStream(LoggingConstants.SampleRateLogTraceFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter str_wtr = new System.IO.StreamWriter(file_strm);
                str_wtr.WriteLine("Message Logged At:" + System.DateTime.Now + " Data is : " + strMessage);
                // Closing the writer flushes the line and closes the stream under it, so the
                // following Close has no further effect.
                str_wtr.Close();
                file_strm.Close();
            }
            catch (Exception ex) { Logging.LogMessages("WriteSampleRateDataLog", ex.Message, Logging.LogMessageType.InformationType); }
        }

    }

}
