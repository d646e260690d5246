/*
 * Declares the leader-hoist MdBasic variant, overriding only the hoist role and the module type it
 * reports.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public class LeaderMdBasic : MdBasic
    {
        public override HoistRole GetHoistRole() {
            return HoistRole.LeaderHoist;
        }

        public override ModuleType GetModuleType() {
            return ModuleType.LeaderMdBasic;
        }
    }
}
