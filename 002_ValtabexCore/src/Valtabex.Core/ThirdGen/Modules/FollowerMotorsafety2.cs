/*
 * Describes the second follower-hoist motorsafety module. The base Motorsafety is built for
 * destination Slave_MS2, and the overrides report the follower role, its own SystemId mask, the
 * MotorSafety default software type and its module type.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen
{
	public class FollowerMotorsafety2 : Motorsafety
	{
		public FollowerMotorsafety2() : base(DestinationAddress.Slave_MS2)
		{
		}

		public override HoistRole GetHoistRole()
		{
			return HoistRole.FollowerHoist;
		}

		public override Enums.SystemId SystemIdMask => Enums.SystemId.FollowerMotorsafety2;

		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.MotorSafety;

		public override Valtabex.Core.Enums.ModuleType GetModuleType()
		{
			return Valtabex.Core.Enums.ModuleType.FollowerMotorsafety2;
		}
	}
}
