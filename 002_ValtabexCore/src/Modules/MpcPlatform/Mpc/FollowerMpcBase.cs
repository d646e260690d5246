/*
 * Configures MpcBase as the follower hoist. It reports the FollowerMpcBasic module type and the
 * destination address 0x83.
 */
namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public class FollowerMpcBase : MpcBase
    {
        public override Enums.HoistRole GetHoistRole() => Enums.HoistRole.FollowerHoist;
        public override Enums.ModuleType GetModuleType() => Enums.ModuleType.FollowerMpcBasic;
        public override Message.Enums.DestinationAddress Address { get => (Message.Enums.DestinationAddress)0x83; }
    }
}
