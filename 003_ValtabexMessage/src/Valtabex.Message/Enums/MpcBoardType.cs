/*
 * Byte-sized board type codes: basic, or advanced as single, leader or follower.
 */
namespace Valtabex.Message.Enums
{
    public enum MpcBoardType : byte
    {
        MPC_BOARD_TYPE_BASIC = 0,
        MPC_BOARD_TYPE_ADVANCED_SINGLE = 1,
        MPC_BOARD_TYPE_ADVANCED_LEADER = 2,
        MPC_BOARD_TYPE_ADVANCED_FOLLOWER = 3,
    }
}
