using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class MpcScNotificationSourceExtension
    {
        public static string GetDescription(this MpcScNotificationSource source)
        {
            string strDescription = string.Empty;
            switch (source)
            {
                case MpcScNotificationSource.MPC_LEADER:
                    strDescription = "MPC Leader";
                    break;
                case MpcScNotificationSource.MPC_FOLLOWER:
                    strDescription = "MPC Follower";
                    break;
                case MpcScNotificationSource.SC_SIMPLE:
                    strDescription = "Simple Controller";
                    break;
            }
            return strDescription;
        }
    }
}
