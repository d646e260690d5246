/*
 * Holds the last and next service dates of a module together, as read from or confirmed by the
 * module.
 */
using System;

namespace Valtabex.Core.ServiceDatesHandler
{
    public class ServiceDates
    {
        public ServiceDates(DateTime lastServiceDate, DateTime nextServiceDate)
        {
            LastServiceDate = lastServiceDate;
            NextServiceDate = nextServiceDate;
        }

        public DateTime LastServiceDate { get; set; }

        public DateTime NextServiceDate { get; set; }
    }
}
