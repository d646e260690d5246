/*
 * Abstract Md subclass that reports PcbBoard.MdAdvanced as its board type and fixes its board
 * address to MD_BOARD_ADDRESS_LIFT_MOTOR_1.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public abstract class MdAdvanced : Md
    {
        /// <inheritdoc/>
        public override MdBoardAddress MdBoardAddress => MdBoardAddress.MD_BOARD_ADDRESS_LIFT_MOTOR_1;

        /// <inheritdoc/>
        public override PcbBoard GetModulePcbBoardType()
        {
            return PcbBoard.MdAdvanced;
        }
    }
}
