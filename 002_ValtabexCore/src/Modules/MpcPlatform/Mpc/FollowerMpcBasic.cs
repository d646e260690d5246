/*
 * Specializes MpcBasic for the follower hoist by overriding its role, its module type and its
 * destination address, which is fixed at 0x83.
 */
namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public class FollowerMpcBasic : MpcBasic
    {
        public override Enums.HoistRole GetHoistRole() => Enums.HoistRole.FollowerHoist;

        public override Message.Enums.DestinationAddress Address { get => (Message.Enums.DestinationAddress)0x83; }

        public override Enums.ModuleType GetModuleType() => Enums.ModuleType.FollowerMpcBasic;
    }
}
