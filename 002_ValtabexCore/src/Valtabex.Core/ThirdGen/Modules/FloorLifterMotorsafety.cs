/*
 * Describes a leader-role motorsafety module for a floor lifter. The base Motorsafety is built for
 * destination Master_MS1, and the overrides report its role, SystemId mask, default software type
 * and module type.
 */
namespace Valtabex.Core.Modules.ThirdGen
{
    using Valtabex.Core.Enums;
    using Message.Enums;

    public class FloorLifterMotorsafety : Motorsafety
    {
        public FloorLifterMotorsafety() : base(DestinationAddress.Master_MS1)
        {
        }

        public override HoistRole GetHoistRole()
        {
            return HoistRole.LeaderHoist;
        }

		public override Enums.SystemId SystemIdMask => Enums.SystemId.LeaderMotorsafety1;

		/// <summary>
		/// Only this default software type and the ModuleType differ from LeaderMotorsafety1; the
		/// address, role and SystemId mask are the same.
		/// </summary>
		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.FloorLifterMotorsafety;

		public override Valtabex.Core.Enums.ModuleType GetModuleType()
		{
			return Valtabex.Core.Enums.ModuleType.FloorLifterMotorsafety;
		}
	}
}
