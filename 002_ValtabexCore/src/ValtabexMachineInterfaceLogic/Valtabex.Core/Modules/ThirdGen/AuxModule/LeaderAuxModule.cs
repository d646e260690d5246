/*
 * Describes the leader hoist's auxiliary module, reached at the master auxiliary address, and
 * picks its system id mask from the product type each time the mask is read.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.AuxModule
{
    public class LeaderAuxModule : AuxModule
    {
        public LeaderAuxModule() : base(DestinationAddress.Master_AUX)
        {
        }

        public override HoistRole GetHoistRole()
        {
            return HoistRole.LeaderHoist;
        }

        public override SystemId SystemIdMask => GetSystemId();

        public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.Auxiliary;

        private SystemId GetSystemId()
        {
            // A GH1F product gets its own leader auxiliary id, and every other product type falls
            // back to the general one.
            if (Product.Type == ProductType.GH1F)
            {
                return SystemId.LeaderAuxModuleForGH1F;
            }

            return SystemId.LeaderAuxModule;
        }

        public override ModuleType GetModuleType()
        {
            return ModuleType.LeaderAuxModule;
        }
    }
}
