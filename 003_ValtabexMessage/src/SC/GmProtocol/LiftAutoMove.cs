/*
 * One-byte automatic lift commands: stop is 0, then move to a position, to the top or to the
 * bottom at 1 to 3.
 */
namespace Valtabex.Message.Enums.Sc
{
    public enum LiftAutoMove : byte
    {
        LIFT_AUTO_MOVE_STOP = 0x00,
        LIFT_AUTO_MOVE_MOVE_TO_POSITION = 0x01,
        LIFT_AUTO_MOVE_MOVE_TO_TOP = 0x02,
        LIFT_AUTO_MOVE_MOVE_TO_BOTTOM = 0x03
    }
}
