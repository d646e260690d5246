/*
 * Describes the follower hoist's auxiliary module, reached at the slave auxiliary address, and
 * every value it reports is fixed.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.AuxModule
{
    public class FollowerAuxModule : AuxModule
    {
        public FollowerAuxModule() : base(DestinationAddress.Slave_AUX)
        {
        }

        public override HoistRole GetHoistRole()
        {
            return HoistRole.FollowerHoist;
        }

        /// <summary>
        /// This mask is fixed, while the leader variant picks its id from the product type.
        /// </summary>
        public override SystemId SystemIdMask => SystemId.FollowerAuxModule;

        public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.Auxiliary;

        public override ModuleType GetModuleType()
        {
            return ModuleType.FollowerAuxModule;
        }
    }
}
