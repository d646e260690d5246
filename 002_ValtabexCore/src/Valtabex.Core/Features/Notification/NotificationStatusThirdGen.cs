/*
 * Returns the notification status of a third-generation product as the ThirdGenErrors array taken
 * from its first Motorsafety module.
 */
using Valtabex.Message.Enums;
using Valtabex.Core.Enums;
using System.Linq;
using Valtabex.Core.Model;

namespace Valtabex.Core.Features.Notification
{
    internal class NotificationStatusThirdGen : INotificationStatusThirdGen
    {
        public Product Product { get; set; }
        public ThirdGenErrors[] GetNotificationStatus() => Product.GetMotorSafetyModules().First().GetNotificationStatus();
    }
}
