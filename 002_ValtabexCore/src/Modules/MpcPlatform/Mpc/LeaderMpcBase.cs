/*
 * Configures MpcBase as the leader hoist. It reports the LeaderMpcBasic module type and the
 * destination address 0x81, and it has an empty public constructor.
 */
namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public class LeaderMpcBase : MpcBase
    {
        public override Enums.HoistRole GetHoistRole() => Enums.HoistRole.LeaderHoist;
        public override Enums.ModuleType GetModuleType() => Enums.ModuleType.LeaderMpcBasic;
        public override Message.Enums.DestinationAddress Address { get => (Message.Enums.DestinationAddress)0x81; }
        public LeaderMpcBase() { }
    }
}
