using Valtabex.Message.Codec;
using Valtabex.Message.Frame;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.GeneralPurpose;
using Valtabex.Message.Module;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions.Module;
using Valtabex.Message.Module.GeneralPurpose;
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
