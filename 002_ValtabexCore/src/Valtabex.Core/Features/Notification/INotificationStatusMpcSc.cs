/*
 * Declares reading notification status as lists of MpcScNotificationPublic, with a second getter
 * for the twin.
 */
using System.Collections.Generic;

using Valtabex.Message.Enums;

namespace Valtabex.Core.Features.Notification
{
    public interface INotificationStatusMpcSc : IFeature
    {
        List<MpcScNotificationPublic> GetNotificationStatus();

        List<MpcScNotificationPublic> GetNotificationStatusTwin();
    }
}
