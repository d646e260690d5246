/*
 * Declares reading third-generation notification status as an array of ThirdGenErrors.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Features.Notification
{
    public interface INotificationStatusThirdGen : IFeature
    {
        ThirdGenErrors[] GetNotificationStatus();
    }
}
