/*
 * Converts between Unix seconds held in a uint and DateTime or DateTimeOffset, giving the result
 * in either UTC or the machine's local zone. Every conversion passes through whole Unix seconds,
 * so the DateTime and DateTimeOffset overloads go via ConvertToUnixTime and drop any fraction of a
 * second. test prints one value converted each way so the results can be compared.
 */
using System;
using System.Diagnostics;

namespace Valtabex.Core.Utils
{
    public class UnixTimeHelper
    {
        public static DateTime ConvertToDateTime(uint unixTime, bool localTime = false) {
            if (localTime) {
                // DateTimeOffset.DateTime gives the clock time in the offset's zone, so the Kind
                // set here matches the zone chosen by ConvertToDateTimeOffset.
                return DateTime.SpecifyKind(ConvertToDateTimeOffset(unixTime, localTime).DateTime, DateTimeKind.Local);             
            }
            else {
                return DateTime.SpecifyKind(ConvertToDateTimeOffset(unixTime, localTime).DateTime, DateTimeKind.Utc);             
            }
        }

        public static DateTime ConvertToDateTime(DateTimeOffset dateTime, bool localTime = false) {
            return ConvertToDateTime(ConvertToUnixTime(dateTime), localTime);
        }
        public static DateTimeOffset ConvertToDateTimeOffset(uint unixTime, bool localTime = false) {
            // FromUnixTimeSeconds returns a value with offset zero; the uint widens to long, so
            // every input is in range.
            var dto = DateTimeOffset.FromUnixTimeSeconds((long)unixTime);
            if (localTime) {
                // Uses the machine's time zone at the moment of the call.
                return dto.ToLocalTime();
            }
            else {
                return dto.ToUniversalTime();
            }
        }

        public static DateTimeOffset ConvertToDateTimeOffset(DateTime dateTime, bool localTime = false) {
            return ConvertToDateTimeOffset(ConvertToUnixTime(dateTime), localTime);
        }

        /// <summary>
        /// Unspecified is rejected because the DateTimeOffset constructor would treat it as local
        /// time; Utc and Local values each get their own offset.
        /// </summary>
        public static uint ConvertToUnixTime(DateTime dateTime) {
            if (dateTime.Kind == DateTimeKind.Unspecified) {
                throw new Exception("DateTimeKind.Unspecified not supported");
            }

            return ConvertToUnixTime(new DateTimeOffset(dateTime));
        }

        public static uint ConvertToUnixTime(DateTimeOffset dateTimeOffset) {
            // Keeps whole seconds only, and the long result is narrowed to uint.
            return (uint)(dateTimeOffset.ToUnixTimeSeconds());
        }

        /// <summary>
        /// Converts one fixed timestamp into all four forms and back again, writing each result to
        /// Trace.
        /// </summary>
        public static void test() {
            uint unixTime = 1760414400;
            DateTime dtUtc    = ConvertToDateTime(unixTime, false);
            DateTime dtLocal  = ConvertToDateTime(unixTime, true);
            DateTimeOffset dtoUtc   = ConvertToDateTimeOffset(unixTime, false);
            DateTimeOffset dtoLocal = ConvertToDateTimeOffset(unixTime, true);

            Trace.WriteLine("Original unix time: " + unixTime.ToString());

            Trace.WriteLine("dtUtc: "   + dtUtc.ToString("yyyy-MM-dd HH:mm:ss")   + " Kind: " + dtUtc.Kind.ToString());
            Trace.WriteLine("dtLocal: " + dtLocal.ToString("yyyy-MM-dd HH:mm:ss") + " Kind: " + dtLocal.Kind.ToString());
            Trace.WriteLine("dtoUtc: "  + dtoUtc.ToString("yyyy-MM-dd HH:mm:ss zzz"));
            Trace.WriteLine("dtoLocal: "+ dtoLocal.ToString("yyyy-MM-dd HH:mm:ss zzz"));

            uint fromDtUtc = ConvertToUnixTime(dtUtc);
            uint fromDtLocal = ConvertToUnixTime(dtLocal);
            uint fromDtoUtc = ConvertToUnixTime(dtoUtc);
            uint fromDtoLocal = ConvertToUnixTime(dtoLocal);

            Trace.WriteLine("fromDtUtc:   " + fromDtUtc.ToString());
            Trace.WriteLine("fromDtLocal: " + fromDtLocal.ToString());
            Trace.WriteLine("fromDtoUtc:  " + fromDtoUtc.ToString());
            Trace.WriteLine("fromDtoLocal:" + fromDtoLocal.ToString());
        }
    }
}
