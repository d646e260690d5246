/*
 * Byte-sized role codes; values start at 1, so zero matches no member.
 */
namespace Valtabex.Message.Enums
{
    public enum MpcRole: byte
    {
        MPC_ROLE_HOIST = 1,
        MPC_ROLE_STEPLESS = 2
    }
}
