/*
 * Gives display text for three named MpcScNotificationSource values. Unlike the other description
 * helpers, an unmatched value returns an empty string rather than "Unknown", since strDescription
 * starts as string.Empty and only a matched case overwrites it.
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class MpcScNotificationSourceExtension
    {
        public static string GetDescription(this MpcScNotificationSource source)
        {
            string strDescription = string.Empty;
            switch (source)
            {
                case MpcScNotificationSource.NOTIFICATION_SOURCE_MPC_LEADER:
                    strDescription = "MPC Leader";
                    break;
                case MpcScNotificationSource.NOTIFICATION_SOURCE_MPC_FOLLOWER:
                    strDescription = "MPC Follower";
                    break;
                case MpcScNotificationSource.NOTIFICATION_SOURCE_SC:
                    strDescription = "Simple Controller";
                    break;
            }
            return strDescription;
        }
    }
}
