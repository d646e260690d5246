/*
 * Declares a follower-hoist MdAdvanced variant addressed to Mpc_Follower that also overrides the
 * board address to MD_BOARD_ADDRESS_LIFT_MOTOR_2. The module type and board address tell it apart
 * from the first follower.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public class FollowerMdAdvanced2 : MdAdvanced
    {
        public override HoistRole GetHoistRole() {
            return HoistRole.FollowerHoist;
        }

        public override DestinationAddress Address {
            get { return DestinationAddress.Mpc_Follower; }
        }

        public override MdBoardAddress MdBoardAddress { get { return MdBoardAddress.MD_BOARD_ADDRESS_LIFT_MOTOR_2; } }

        public override ModuleType GetModuleType() {
            return ModuleType.FollowerMdAdvanced2;
        }
    }
}
