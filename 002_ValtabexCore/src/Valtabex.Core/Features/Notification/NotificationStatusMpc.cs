/*
 * Reads notification status from Mpc modules: GetNotificationStatus uses the first module and
 * GetNotificationStatusTwin the last.
 */
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Core.Features.Notification
{
    internal class NotificationStatusMpc : INotificationStatusMpcSc
    {
        public Product Product { get; set; }
        public List<MpcScNotificationPublic> GetNotificationStatus() => Product.GetMpcModules().First().GetNotificationStatus();

        public List<MpcScNotificationPublic> GetNotificationStatusTwin()
        {
            // The twin is read only when exactly two Mpc modules exist. With one, or three or
            // more, an empty list comes back.
            if(Product.GetMpcModules().Count == 2)
            {
                return Product.GetMpcModules().Last().GetNotificationStatus();
            }
            return new List<MpcScNotificationPublic>();
        }
    }
}
