/*
 * Reads notification status from the first Sc module of Product.
 */
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Core.Features.Notification
{
    internal class NotificationStatusSc : INotificationStatusMpcSc
    {
        public Product Product { get; set; }
        public List<MpcScNotificationPublic> GetNotificationStatus()=> Product.GetScModules().First().GetNotificationStatus();

        /// <summary>
        /// Implemented explicitly, so it is callable only through INotificationStatusMpcSc. It
        /// returns a new empty list and never queries a module.
        /// </summary>
        List<MpcScNotificationPublic> INotificationStatusMpcSc.GetNotificationStatusTwin()
        {
            return new List<MpcScNotificationPublic>();
        }
    }
}
