/*
 * Describes the first leader-hoist motorsafety module, built for destination Master_MS1. It
 * reports its role, SystemId mask, MotorSafety software type and module type.
 */
namespace Valtabex.Core.Modules.ThirdGen
{
    using Valtabex.Core.Enums;
	using Message.Enums;

    public class LeaderMotorsafety1 : Motorsafety
	{
		public LeaderMotorsafety1() : base(DestinationAddress.Master_MS1)
		{
		}

		public override HoistRole GetHoistRole()
		{
			return HoistRole.LeaderHoist;
		}

		public override Enums.SystemId SystemIdMask => Enums.SystemId.LeaderMotorsafety1;

		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.MotorSafety;

		/// <summary>
		/// Of the module classes here, only this one overrides EnterBootloader. It requests the
		/// normal bootloader through the base PerformSystemAction and returns its result.
		/// </summary>
		public override bool EnterBootloader()
		{
			return PerformSystemAction(Message.Enums.SystemAction.SystemActionNormalBootloader, true);
		}

		public override ModuleType GetModuleType()
		{
			return ModuleType.LeaderMotorsafety1;
		}
	}
}
