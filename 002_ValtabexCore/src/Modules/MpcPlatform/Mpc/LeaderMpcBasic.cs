/*
 * Specializes MpcBasic for the leader hoist by overriding only its role and module type.
 */
namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public class LeaderMpcBasic : MpcBasic
    {
        public override Enums.HoistRole GetHoistRole() => Enums.HoistRole.LeaderHoist;
        public override Enums.ModuleType GetModuleType() => Enums.ModuleType.LeaderMpcBasic;
    }
}
