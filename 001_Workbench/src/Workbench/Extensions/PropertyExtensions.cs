/*
 * Display helpers for core properties. They give localised names for property types and format
 * values by property class. One check picks out a fixed set of property classes as composite, and
 * another writes a log item as one delimited text row.
 */
using Valtabex.Core.ClmLogHandler;
using Valtabex.Core.Enums;
using Valtabex.Core.Model.Properties;
using System.Threading;

namespace Workbench.Extensions
{
    public static class PropertyExtensions
    {
        /// <summary>
        /// Shown as the denominator for the four counter property types, so a value of "1500"
        /// renders as "1500 / 20000".
        /// </summary>
        private static readonly int maintenanceCounterLimit = 20000;

        public static string ToLocalString(this PropertyType propertyType)
        {
            // A new ResourceManager is created on every call. The lookup uses the enum member name
            // under the current thread culture, and GetString returns null when no resource has
            // that name.
            var rm = new System.Resources.ResourceManager(typeof(Workbench.Language.Resources.Resources));
            return rm.GetString(propertyType.ToString(), Thread.CurrentThread.CurrentCulture);
        }

        public static string GetPropertyValueAsString(this IProperty property)
        {
            if (property is DateTimeProperty)
            {
                // Turns an ISO 8601 value shaped like "yyyy-MM-ddTHH:mm:ssZ" into "yyyy-MM-dd
                // HH:mm:ss"; every T and Z in the string is affected, not only the separators.
                return property.Value.Replace("T", " ").Replace("Z", "");
            }
            else if (property is StrapCounterProperty || property is BeltCounterProperty || property is BatteryCounterProperty || property is LiftingActuatorCounterProperty)
            {
                return $"{property.Value} / {maintenanceCounterLimit}";
            }
            else
            {
                return property.Value;
            }
        }

        public static bool IsCompositeProperty(this IProperty property)
        {
            // The is checks also match subclasses of these types.
            if (property is ServiceDatesProperty || property is WeekStatisticsProperty || property is LiftingActuatorCounterProperty || property is Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties.FoundNetworkInfoProperty || property is Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties.IpStatusProperty || property is Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties.WiFiProcessStateProperty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes date, time of day, duration in seconds, weight and distance in cm, each followed
        /// by the delimiter except the weight, which is preceded by one. Weight is WeightHg divided
        /// by 10 with three decimals, so 725 gives "72.500". The "/" in the date format and the
        /// decimal point follow the current culture.
        /// </summary>
        public static string ToString(this ClmLogItem item, string delimiter)
        {
            return item.DateTimeFinished.Date.ToString("dd/MM/yyyy")
                + delimiter + string.Format("{0}{1}", item.DateTimeFinished.TimeOfDay, delimiter)
                + string.Format("{0}{1}", item.Duration.TotalSeconds, delimiter)
                + (item.WeightHg / 10.0).ToString("F3")
                + delimiter + string.Format("{0}{1}", item.DistanceCm, delimiter);
        }
    }
}
