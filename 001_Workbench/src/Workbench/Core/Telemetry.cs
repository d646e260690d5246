using System;
using System.Reflection;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;

namespace Workbench.Core
{
    /// <summary>
    /// Usage events and exceptions sent to Application Insights. The connection string comes only from the setting
    /// ApplicationInsightsConnectionString; while it is empty nothing is sent (the events are dropped).
    /// </summary>
    public static class Telemetry
    {
        private static readonly Lazy<TelemetryClient> _client = new Lazy<TelemetryClient>(CreateClient);

        public static void TrackEvent(string eventName)
        {
            try
            {
                _client.Value?.TrackEvent(eventName);
            }
            catch (Exception e)
            {
                GMLog.Warn($"Telemetry event '{eventName}' not sent: {e.Message}");
            }
        }

        public static void TrackException(Exception exception)
        {
            try
            {
                _client.Value?.TrackException(exception);
            }
            catch (Exception e)
            {
                GMLog.Warn($"Telemetry exception not sent: {e.Message}");
            }
        }

        private static TelemetryClient CreateClient()
        {
            var connectionString = Properties.Settings.Default.ApplicationInsightsConnectionString;
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                GMLog.Info("No telemetry connection string is set: telemetry is off.");
                return null;
            }

            var configuration = new TelemetryConfiguration { ConnectionString = connectionString };
            var client = new TelemetryClient(configuration);
            client.Context.Session.Id = Guid.NewGuid().ToString();
            client.Context.Component.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // What is still buffered goes out when the program ends.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => client.Flush();

            return client;
        }
    }
}
