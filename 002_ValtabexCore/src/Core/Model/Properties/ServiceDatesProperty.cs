namespace Valtabex.Core.Model.Properties
{
    using System;
    using Valtabex.Core.Enums;

    public class ServiceDatesProperty : IReadProperty, IWriteProperty
    {
        public ServiceDatesProperty()
        {
            this.NextServiceDate = default(DateTime);
            this.LastServiceDate = default(DateTime);
            this.IsWritten = true;
            this.IsRead = false;
        }

        public ServiceDatesProperty(DateTime nextServiceDate)
        {
            this.NextServiceDate = nextServiceDate;
            this.LastServiceDate = default(DateTime);
            this.IsWritten = false;
            this.IsRead = true;
        }

        public bool IsWritten { get; set; }

        public PropertyType Type
        {
            get
            {
                return PropertyType.ServiceDates;
            }
        }

        public DateTime NextServiceDate { get; set; }

        /// <summary>
        /// Because the setter is protected, outside code can change the last service date only
        /// through Read or Write, and those always set the next date along with it.
        /// </summary>
        public DateTime LastServiceDate { get; protected set; }

        public string Value
        {
            get
            {
                // Both dates print as year-month-day, so a date that was never set shows as
                // 0001-01-01.
                return $"Last service {this.LastServiceDate:yyyy-MM-dd}; Next service {this.NextServiceDate:yyyy-MM-dd}";
            }
        }

        public bool IsRead { get; set; }

        public void Read(DateTime lastService, DateTime nextService)
        {
            this.NextServiceDate = nextService;
            this.LastServiceDate = lastService;
            this.IsRead = true;
        }

        public void Write(DateTime lastService, DateTime nextService)
        {
            this.NextServiceDate = nextService;
            this.LastServiceDate = lastService;
            // Setting the dates through Write counts as written; IsRead keeps its current value.
            this.IsWritten = true;
        }

        public override string ToString()
        {
            return $"Service Dates. {this?.Value}; IsRead: {this.IsRead}; IsWritten {this.IsWritten}";
        }
    }
}
