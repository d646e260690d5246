/*
 * Holds a date and time that keeps advancing after it is stored. Each assignment to DateTime
 * stamps TimeModified with the local clock, and AdjustedDateTime adds the time elapsed since that
 * stamp. Value renders the adjusted time as a UTC text. The parameterless constructor starts as a
 * written copy of the current time, and the other starts as a read value.
 */
using System;
using Valtabex.Core.Enums;

namespace Valtabex.Core.Model.Properties
{
    public class DateTimeProperty : IReadProperty, IWriteProperty
    {
        private DateTime dateTime;

        public DateTimeProperty()
        {
            this.DateTime = DateTime.Now;
            this.IsWritten = true;
            this.IsRead = false;
        }

        public DateTimeProperty(DateTime dateTime)
        {
            this.DateTime = dateTime;
            this.IsWritten = false;
            this.IsRead = true;
        }

        public bool IsWritten { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.DateTime;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                // The stamp is taken before the new value is stored, so GetAdjustedDateTime
                // measures elapsed time from this assignment.
                this.TimeModified = DateTime.Now;
                this.dateTime = value;
            }
        }

        public DateTime AdjustedDateTime
        {
            get
            {
                return this.GetAdjustedDateTime();
            }
        }

        public string Value
        {
            get
            {
                DateTime adjusted = this.AdjustedDateTime;
                // Only Local kinds are converted; Utc and Unspecified values are printed as they
                // are, with the Z suffix added.
                return (adjusted.Kind == DateTimeKind.Local ? adjusted.ToUniversalTime() : adjusted).ToString("yyyy-MM-ddTHH:mm:ssZ");
            }
        }

        public bool IsRead { get; set; }

        public DateTime TimeModified { get; protected set; }

        public void Read(DateTime dateTime)
        {
            this.DateTime = dateTime;
            this.IsRead = true;
        }

        public void Write(DateTime dateTime)
        {
            this.DateTime = dateTime;
            this.IsWritten = true;
        }

        public override string ToString()
        {
            return $"Date time. {this?.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }

        /// <summary>
        /// Example: DateTime set to 10:00:00 when the clock read 12:00:00, then queried at
        /// 12:00:30, gives 10:00:30; the result keeps the Kind of the stored value.
        /// </summary>
        protected virtual DateTime GetAdjustedDateTime()
        {
            return this.DateTime + (DateTime.Now - this.TimeModified);
        }
    }
}
