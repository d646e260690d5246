/*
 * Describes the second leader-hoist motorsafety module. The base Motorsafety is built for
 * destination Master_MS2, and the overrides report the leader role, its SystemId mask, the
 * MotorSafety default software type and its module type.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen
{
	public class LeaderMotorsafety2 : Motorsafety
	{
		public LeaderMotorsafety2() : base(DestinationAddress.Master_MS2)
		{
		}

		public override HoistRole GetHoistRole()
		{
			return HoistRole.LeaderHoist;
		}

		public override Enums.SystemId SystemIdMask => Enums.SystemId.LeaderMotorsafety2;

		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.MotorSafety;

		public override Valtabex.Core.Enums.ModuleType GetModuleType()
		{
			return Valtabex.Core.Enums.ModuleType.LeaderMotorsafety2;
		}
	}
}
