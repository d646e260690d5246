/*
 * Converts between DateTime and compact integer forms: whole days since a fixed offset date,
 * YYYYMMDD numbers for dates and HHMMSS numbers for times. The offset date is also returned when a
 * packed date cannot form a valid DateTime.
 */
using System;

namespace Valtabex.Core.Extensions
{
    public static class ThirdGenDateTimeExtensions
    {
        /// <summary>
        /// Values of 60 or more roll over, so 3661 gives 1 hour, 1 minute and 1 second.
        /// </summary>
        public static TimeSpan SecondsToTimespan(this int seconds)
        {
            return new TimeSpan(0, 0, 0, seconds);
        }

        /// <summary>
        /// The time of day is dropped through .Date, so any moment within one day gives the same
        /// count. Dates before the offset give negative counts.
        /// </summary>
        public static int DateToHoistTimestamp(this DateTime date)
        {
            // To lighten the burden on the MPC's memory,
            // we store the timestamps in number of days instead of seconds
            return (int)(date.Date - GetHoistTimestampOffset()).TotalDays;
        }

        public static DateTime HoistTimestampToDate(this int hoistTimestamp)
        {
            return GetHoistTimestampOffset() + new TimeSpan(hoistTimestamp, 0, 0, 0);
        }
        public static DateTime AddTimeFromNumber(this DateTime date, uint receivedTime)
        {
            // receivedTime is HHMMSS in decimal: 143005 adds 14 hours, 30 minutes and 5 seconds.
            // Fields are added without checks, so 75 seconds carries into the next minute.
            date = date.AddHours(receivedTime / 10000);
            date = date.AddMinutes((receivedTime / 100) % 100);
            date = date.AddSeconds(receivedTime % 100);

            return date;
        }
        public static DateTime UnpackNumberDate(this uint receivedDate)
        {
            var now = receivedDate;
            // Loader timestamp is YYYYMMDD
            int year = (int)now / 10000;
            int month = (int)now / 100 % 100;
            int day = (int)now % 100;
            try
            {
                // Fields such as month 0 or 13 make the constructor throw, and the catch then
                // returns the offset date.
                return new DateTime(year, month, day, 0, 0, 0, 0, DateTimeKind.Utc);
            }
            catch (ArgumentOutOfRangeException)
            {
                return GetHoistTimestampOffset();
            }
        }

        public static uint PackDateToNumber(this DateTime dateTime)
        {
            return (uint)(dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day);
        }

        public static uint PackTimeToNumber(this DateTime dateTime)
        {
            return (uint)(dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second);
        }

        private static DateTime GetHoistTimestampOffset()
        {
            return new DateTime(2000, 01, 01, 0, 0, 0, DateTimeKind.Utc);
        }
    }
}
