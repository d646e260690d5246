/*
 * Byte-sized notification sources: leader is 0 and follower is 1, and the value 2 counts them. SC
 * sits apart at 100, outside that count.
 */
namespace Valtabex.Message.Enums
{
    public enum MpcScNotificationSource : byte
    {
        NOTIFICATION_SOURCE_MPC_LEADER = 0,
        NOTIFICATION_SOURCE_MPC_FOLLOWER = 1,
        NOTIFICATION_SOURCES_NOF_SOURCES = 2,
        NOTIFICATION_SOURCE_SC = 100,
    }
}
