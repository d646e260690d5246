/*
 * Declares a follower-hoist MdAdvanced variant that reports its own module type and sends its
 * messages to the Mpc_Follower destination address.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;


namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public class FollowerMdAdvanced1 : MdAdvanced
    {
        public override HoistRole GetHoistRole() {
            return HoistRole.FollowerHoist;
        }

        public override DestinationAddress Address {
            get { return DestinationAddress.Mpc_Follower; }
        }

        public override ModuleType GetModuleType() {
            return ModuleType.FollowerMdAdvanced1;
        }
    }
}
