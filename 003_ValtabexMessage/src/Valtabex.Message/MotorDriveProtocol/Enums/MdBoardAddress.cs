namespace Valtabex.Message.Enums
{
    /// <summary>
    ///     Enumeration defining the different MD Boards in one hoist
    /// </summary>
    public enum MdBoardAddress : byte
    {
        MD_BOARD_ADDRESS_LIFT_MOTOR_1   = 0,
        MD_BOARD_ADDRESS_LIFT_MOTOR_2   = 1,
        MD_BOARD_ADDRESS_AUX_MOTOR      = 2,
        MD_BOARD_ADDRESS_NOF_MOTORS     = 3
    }
}
