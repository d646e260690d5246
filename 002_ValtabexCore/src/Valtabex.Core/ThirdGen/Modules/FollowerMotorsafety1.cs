/*
 * Describes the first follower-hoist motorsafety module. The base Motorsafety is built for
 * destination Slave_MS1, and the overrides report the follower role, its SystemId mask, the
 * MotorSafety default software type and the module type.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen
{
	public class FollowerMotorsafety1 : Motorsafety
	{
		public FollowerMotorsafety1() : base(DestinationAddress.Slave_MS1)
		{
		}

		public override HoistRole GetHoistRole()
		{
			return HoistRole.FollowerHoist;
		}

		public override Enums.SystemId SystemIdMask => Enums.SystemId.FollowerMotorsafety1;

		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.MotorSafety;

		public override ModuleType GetModuleType()
		{
			return ModuleType.FollowerMotorsafety1;
		}
	}
}
