/*
 * Declares a leader-hoist MdAdvanced variant that overrides only the hoist role and the module
 * type it reports.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Modules.MpcPlatform.Md
{
    public class LeaderMdAdvanced1 : MdAdvanced
    {
        public override HoistRole GetHoistRole() {
            return HoistRole.LeaderHoist;
        }

        public override ModuleType GetModuleType() {
            return ModuleType.LeaderMdAdvanced1;
        }
    }
}
