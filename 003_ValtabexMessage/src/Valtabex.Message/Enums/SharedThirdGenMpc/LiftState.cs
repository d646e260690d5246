/*
 * Byte lift states covering idle, stopping, moving up or down at several speeds, emergency
 * lowering and twin-sync moves.
 */
namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining different lift states
    /// LANGUAGE: C
    /// </summary>
    public enum LiftState : byte
    {
        LIFT_STATE_IDLE                                     = 0,
        LIFT_STATE_STOPPING                                 = 1,
        LIFT_STATE_WAIT_FOR_STOP_CONFIRMATION               = 2,
        /// <summary>
        /// Moving up spans 3 to 6, starting with a wait-for-confirmation state.
        /// </summary>
        LIFT_STATE_MOVING_UP_WAIT_FOR_CONFIRMATION          = 3,
        LIFT_STATE_MOVING_UP_NORMAL_SPEED                   = 4,
        LIFT_STATE_MOVING_UP_TURBO_SPEED                    = 5,
        LIFT_STATE_MOVING_UP_SLOW_SPEED                     = 6,
        /// <summary>
        /// Moving down spans 7 to 9 and has no slow-speed state, unlike moving up.
        /// </summary>
        LIFT_STATE_MOVING_DOWN_WAIT_FOR_CONFIRMATION        = 7,
        LIFT_STATE_MOVING_DOWN_NORMAL_SPEED                 = 8,
        LIFT_STATE_MOVING_DOWN_TURBO_SPEED                  = 9,
        LIFT_STATE_EMERGENCY_LOWERING                       = 10,
        /// <summary>
        /// Twin-sync states 11 to 14 pair a start confirmation with waiting for the end position.
        /// </summary>
        LIFT_STATE_TWIN_SYNC_TO_TOP_WAIT_FOR_START_CONFIRMATION = 11,
        LIFT_STATE_TWIN_SYNC_TO_TOP_WAIT_FOR_TOP_REACHED        = 12,
        LIFT_STATE_TWIN_SYNC_TO_BOTTOM_WAIT_FOR_START_CONFIRMATION = 13,
        LIFT_STATE_TWIN_SYNC_TO_BOTTOM_WAIT_FOR_BOTTOM_REACHED  = 14
    }
}
