// Stand-in for the hoist (a device that cannot be had here): the service data the Service screen reads: the
// MPC's maintenance counters (normalized lifts since the service, the strap, the timing belt and the battery were changed,
// in the hoist's unit of 1/1000 lift), the battery state resets, the active notifications (the current errors) and the
// error log; an SC hoist's in its own notification codes. (The service dates are the service settings of HoistState.Licence.cs.)
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Sc = Valtabex.Message.Enums.Sc;

namespace Stubs
{
    public sealed partial class HoistState
    {
        /// <summary>Since service, strap, timing belt and battery change, in 1/1000 normalized lift.</summary>
        public uint[] ServiceCounters { get; set; } = { 250000, 1800000, 2600000, 900000 };

        /// <summary>False: the hoist answers a written counter array with the old one (its storage failed).</summary>
        public bool KeepsServiceCounters { get; set; } = true;

        /// <summary>How often the battery states were reset.</summary>
        public int BatteryStateResets { get; set; }

        /// <summary>The active notifications, up to five (the rest are NOTIFICATION_PUBLIC_NONE).</summary>
        public List<NotificationPublic> ActiveNotifications { get; } = new List<NotificationPublic>
        {
            NotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_OVER_CURRENT_ALARM,
            NotificationPublic.NOTIFICATION_PUBLIC_MD_BASIC_POWER_MISSING_ALARM,
        };

        /// <summary>The error log, oldest first (log ids rise by one).</summary>
        public List<ErrorLogItem> ErrorLog { get; } = new List<ErrorLogItem>
        {
            new ErrorLogItem(20, 1709200000, NotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_BRAKE_FAULT_ALARM, NotificationSource.NOTIFICATION_SOURCE_MPC_LEADER, false),
            new ErrorLogItem(21, 1709250000, NotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_H_BRIDGE_FAULT_ALARM, NotificationSource.NOTIFICATION_SOURCE_MPC_LEADER, false),
            new ErrorLogItem(22, 1709290000, NotificationPublic.NOTIFICATION_PUBLIC_MD_ADV_1_TACHO_STUCK_ALARM, NotificationSource.NOTIFICATION_SOURCE_MPC_LEADER, true),
        };

        /// <summary>SC: the active notifications, up to five.</summary>
        public List<Sc.NotificationPublic> ScActiveNotifications { get; } = new List<Sc.NotificationPublic>();

        /// <summary>SC: the error log, oldest first (log ids rise by one).</summary>
        public List<ScErrorLogItem> ScErrorLog { get; } = new List<ScErrorLogItem>();
    }

    public sealed record ScErrorLogItem(uint LogId, uint LogTime, Sc.NotificationPublic Notification, bool Present, bool Accepted);

    public sealed record ErrorLogItem(uint LogId, uint LogTime, NotificationPublic Notification, NotificationSource Source, bool Present);
}
