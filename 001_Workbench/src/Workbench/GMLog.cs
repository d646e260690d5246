using System;
using System.IO;
using Serilog;

namespace Workbench
{
    /// <summary>
    /// The program's log: a Serilog logger writing to a file per day in the data directory (Logs\workbench-yyyyMMdd.log).
    /// Plain messages are written as they are; Debug and Verbose take Serilog message templates.
    /// </summary>
    public static class GMLog
    {
        private const int RetainedLogFiles = 31;

        private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(CreateLogger);

        private static ILogger Logger => _logger.Value;

        public static void Error(string message, Exception exception = null)
        {
            Logger.Error(exception, "{Message:l}", message);
        }

        /// <summary>Logs a text, or an exception with its stack trace.</summary>
        public static void Info(object message)
        {
            if (message is Exception exception)
            {
                Logger.Information(exception, "{Message:l}", exception.Message);
            }
            else
            {
                Logger.Information("{Message:l}", message);
            }
        }

        public static void Warn(string message)
        {
            Logger.Warning("{Message:l}", message);
        }

        public static void Debug(string messageTemplate, params object[] propertyValues)
        {
            Logger.Debug(messageTemplate, propertyValues);
        }

        public static void Verbose(string messageTemplate, params object[] propertyValues)
        {
            Logger.Verbose(messageTemplate, propertyValues);
        }

        private static ILogger CreateLogger()
        {
            try
            {
                var logDirectory = Path.Combine(Properties.Settings.Default.DataDirectory, "Logs");
                Directory.CreateDirectory(logDirectory);

                return new LoggerConfiguration()
                    .MinimumLevel.Debug()
                    .WriteTo.File(Path.Combine(logDirectory, "workbench-.log"),
                        rollingInterval: RollingInterval.Day,
                        retainedFileCountLimit: RetainedLogFiles)
                    .CreateLogger();
            }
            catch (Exception)
            {
                // No writable data directory: the program runs without a log.
                return Serilog.Core.Logger.None;
            }
        }
    }
}
