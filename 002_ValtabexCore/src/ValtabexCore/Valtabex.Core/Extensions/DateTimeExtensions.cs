using System;

namespace Valtabex.Core.Extensions
{
    public static class DateTimeExtensions
    {
        public static TimeSpan SecondsToTimespan(this int seconds)
        {
            return new TimeSpan(0, 0, 0, seconds);
        }

        /// <summary>
        /// Converts date time to days since the Hoist System timestamp
        /// </summary>
        public static int DateToHoistTimestamp(this DateTime date)
        {
            return (int) (date.Date - GetHoistTimestampOffset()).TotalDays;
        }

        /// <summary>
        /// Converts data received from Hoist Systems timestamp to a suitable DateTime
        /// </summary>
        public static DateTime HoistTimestampToDate(this int hoistTimestamp)
        {
            return GetHoistTimestampOffset() + new TimeSpan(hoistTimestamp, 0, 0, 0);
        }

        /// <summary>
        /// Takes the date, and adds the provided integer containing HHMMSS shifted representation of time.
        /// </summary>
        public static DateTime AddTimeFromNumber(this DateTime date, uint receivedTime)
        {
            return AddTimeFromNumber(date, (int) receivedTime);
        }

        public static DateTime AddTimeFromNumber(this DateTime date, int receivedTime)
        {
            var value = receivedTime;
            var hours = value / 10000;
            var minutes = value / 100 % 100;
            var seconds = value % 100;
            return new DateTime(date.Year, date.Month, date.Day, hours, minutes, seconds);
        }

        /// <summary>
        /// Unpacks into a datetime object containing year month and day.
        /// </summary>
        public static DateTime UnpackNumberDate(this int receivedDate)
        {
            var value = receivedDate;
            var year = value / 10000;
            var month = value / 100 % 100;
            var day = value % 100;

            try
            {
                return new DateTime(year, month, day);
            }
            catch (ArgumentOutOfRangeException)
            {
                return GetHoistTimestampOffset();
            }
        }

        /// <summary>
        /// Unpacks into a datetime object containing year month and day.
        /// </summary>
        public static DateTime UnpackNumberDate(this uint receivedDate)
        {
            return UnpackNumberDate((int) receivedDate);
        }

        public static uint PackDateToNumber(this DateTime dateTime)
        {
            return (uint) (dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day);
        }

        public static uint PackTimeToNumber(this DateTime dateTime)
        {
            return (uint) (dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second);
        }

        private static DateTime GetHoistTimestampOffset()
        {
            return new DateTime(2000, 1, 1);
        }
    }
}
