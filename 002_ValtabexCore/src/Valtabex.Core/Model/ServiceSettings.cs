/*
 * Groups the service feature's state: an enabled flag and the next, last and expiration dates,
 * each of them nullable.
 */
using System;

namespace Valtabex.Core.Model
{
    public struct ServiceSettings
    {
        /// <summary>
        /// The setter is internal and the public constructor leaves this null, so only code in this
        /// assembly can set it to true or false.
        /// </summary>
        public bool? Enabled { get; internal set; }
        public DateTime? NextServiceDate;
        public DateTime? LastServiceDate;
        public DateTime? ExpirationDate;

        /// <summary>
        /// This is the only constructor that takes an Enabled value.
        /// </summary>
        internal ServiceSettings(bool? enabled=null, DateTime? nextServiceDate = null, DateTime? lastServiceDate=null, DateTime? expirationDate = null)
        {
            Enabled = enabled;
            LastServiceDate = lastServiceDate;
            NextServiceDate = nextServiceDate;
            ExpirationDate = expirationDate;
        }

        public ServiceSettings( DateTime? nextServiceDate = null, DateTime? lastServiceDate=null, DateTime? expirationDate = null)
        {
            Enabled = null;
            LastServiceDate = lastServiceDate;
            NextServiceDate = nextServiceDate;
            ExpirationDate = expirationDate;
        }


    }
}
