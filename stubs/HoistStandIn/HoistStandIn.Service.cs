// Stand-in for the hoist (a device that cannot be had here): the answers to the requests of the Service screen
// on an MPC hoist: the maintenance counters (Set* changes them, a later Get* reads them back), the battery state reset, the
// active notifications and the error log (read by id, first or last; deleted whole); the same on an SC hoist, in its own
// notification codes. The service settings are answered in HoistStandIn.Licence.cs.
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Mpc = Valtabex.Message.Hoist.Mpc;
using Sc = Valtabex.Message.Hoist.Sc;
using ScNotification = Valtabex.Message.Enums.Sc.NotificationPublic;

namespace Stubs
{
    public sealed partial class HoistStandIn
    {
        private static Message AnswerService(HoistStandIn standIn, Message request, SourceAddress from, HoistModule module)
        {
            var s = standIn.State;
            switch (request)
            {
                case Mpc.GetStoredServiceCountersMessage _:
                    return new Mpc.GetStoredServiceCountersResponse(Pc, from, s.ServiceCounters);
                case Mpc.SetStoredServiceCountersMessage m:
                    if (s.KeepsServiceCounters)
                    {
                        s.ServiceCounters = m.ServiceCounters;
                    }
                    return new Mpc.SetStoredServiceCountersResponse(Pc, from, s.ServiceCounters);
                case Mpc.ResetBatteryStatesMessage _:
                    s.BatteryStateResets++;
                    return new Mpc.ResetBatteryStatesResponse(Pc, from);
                case Mpc.GetNotificationStatusMessage _:
                    var active = s.ActiveNotifications.Concat(Enumerable.Repeat(NotificationPublic.NOTIFICATION_PUBLIC_NONE, 5)).Take(5).ToArray();
                    return new Mpc.GetNotificationStatusResponse(Pc, from, NotificationPublic.NOTIFICATION_PUBLIC_NONE, NotificationPublic.NOTIFICATION_PUBLIC_NONE, active);
                case Mpc.GetLogErrorMessage m:
                    var error = FindLog(s.ErrorLog, x => x.LogId, m.LogId, (byte)m.Method);
                    return error == null
                        ? new Mpc.GetLogErrorResponse(Pc, from, InvalidLogId, 0, NotificationPublic.NOTIFICATION_PUBLIC_NONE, NotificationSource.NOTIFICATION_SOURCE_MPC_LEADER, false)
                        : new Mpc.GetLogErrorResponse(Pc, from, error.LogId, error.LogTime, error.Notification, error.Source, error.Present);
                case Mpc.DeleteLogErrorMessage _:
                    s.ErrorLog.Clear();
                    return new Mpc.DeleteLogErrorResponse(Pc, from);

                // SC
                case Sc.GetStoredServiceCountersMessage _:
                    return new Sc.GetStoredServiceCountersResponse(Pc, from, s.ServiceCounters);
                case Sc.SetStoredServiceCountersMessage m:
                    if (s.KeepsServiceCounters)
                    {
                        s.ServiceCounters = m.ServiceCounters;
                    }
                    return new Sc.SetStoredServiceCountersResponse(Pc, from, s.ServiceCounters);
                case Sc.ResetBatteryStatesMessage _:
                    s.BatteryStateResets++;
                    return new Sc.ResetBatteryStatesResponse(Pc, from);
                case Sc.GetNotificationStatusMessage _:
                    var scActive = s.ScActiveNotifications.Concat(Enumerable.Repeat(ScNotification.NOTIFICATION_PUBLIC_NONE, 5)).Take(5).ToArray();
                    return new Sc.GetNotificationStatusResponse(Pc, from, ScNotification.NOTIFICATION_PUBLIC_NONE, scActive);
                case Sc.GetLogErrorMessage m:
                    var scError = FindLog(s.ScErrorLog, x => x.LogId, m.LogId, (byte)m.Method);
                    return scError == null
                        ? new Sc.GetLogErrorResponse(Pc, from, InvalidLogId, 0, ScNotification.NOTIFICATION_PUBLIC_NONE, false, false)
                        : new Sc.GetLogErrorResponse(Pc, from, scError.LogId, scError.LogTime, scError.Notification, scError.Present, scError.Accepted);

                default:
                    return null;
            }
        }
    }
}
