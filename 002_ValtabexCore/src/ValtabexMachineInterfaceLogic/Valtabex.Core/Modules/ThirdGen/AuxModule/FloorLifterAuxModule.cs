/*
 * Describes a floor-lifter auxiliary module that is addressed as the master auxiliary node and
 * reports the leader hoist role.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.AuxModule
{
    public class FloorLifterAuxModule : AuxModule
    {
        public FloorLifterAuxModule() : base(DestinationAddress.Master_AUX)
        {
        }

        public override HoistRole GetHoistRole()
        {
            return HoistRole.LeaderHoist;
        }

        public override SystemId SystemIdMask => SystemId.LeaderAuxModule;

        /// <summary>
        /// It shares its address and role with LeaderAuxModule but reports its own software type,
        /// and its system id never changes with the product.
        /// </summary>
        public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.FloorLifterAuxiliary;

        public override ModuleType GetModuleType()
        {
            return ModuleType.FloorLifterAuxModule;
        }
    }
}
