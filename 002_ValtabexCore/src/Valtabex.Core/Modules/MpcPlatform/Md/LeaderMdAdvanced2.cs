/*
 * Declares a leader-hoist MdAdvanced variant whose board address is MD_BOARD_ADDRESS_LIFT_MOTOR_2
 * and which reports its own module type.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;


namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public class LeaderMdAdvanced2 : MdAdvanced
    {
        public override HoistRole GetHoistRole() {
            return HoistRole.LeaderHoist;
        }

        public override MdBoardAddress MdBoardAddress { get { return MdBoardAddress.MD_BOARD_ADDRESS_LIFT_MOTOR_2; } }

        public override ModuleType GetModuleType() {
            return ModuleType.LeaderMdAdvanced2;
        }
    }
}
