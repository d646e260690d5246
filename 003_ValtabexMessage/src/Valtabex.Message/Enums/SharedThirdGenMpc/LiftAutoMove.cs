/*
 * Byte commands for automatic lift movement, with stop as 0.
 */
namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration containing different automatic lifting commands
    /// LANGUAGE: C
    /// </summary>
    public enum LiftAutoMove : byte
    {
        LIFT_AUTO_MOVE_STOP                             = 0,
        LIFT_AUTO_MOVE_MOVE_TO_POSITION                 = 1,
        LIFT_AUTO_MOVE_MOVE_TO_TOP                      = 2,
        LIFT_AUTO_MOVE_MOVE_TO_BOTTOM                   = 3,
        /// <summary>
        /// Twin-sync commands 4 and 5 mirror the plain top and bottom moves 2 and 3.
        /// </summary>
        LIFT_AUTO_MOVE_TWIN_SYNC_TO_TOP                 = 4,
        LIFT_AUTO_MOVE_TWIN_SYNC_TO_BOTTOM              = 5
    }
}
