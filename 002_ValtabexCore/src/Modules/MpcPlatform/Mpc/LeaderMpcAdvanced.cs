/*
 * Specializes MpcAdvanced for the leader hoist by overriding only its role and module type.
 */
namespace Valtabex.Core.Modules.MpcPlatform.Mpc
{
    public class LeaderMpcAdvanced : MpcAdvanced
    {
        public override Enums.HoistRole GetHoistRole() => Enums.HoistRole.LeaderHoist;
        public override Enums.ModuleType GetModuleType() => Enums.ModuleType.LeaderMpcAdvanced;
    }
}
