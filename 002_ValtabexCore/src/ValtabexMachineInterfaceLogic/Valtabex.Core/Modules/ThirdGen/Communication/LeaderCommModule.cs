/*
 * Describes the leader hoist's communication module, reached at the master communication address,
 * and it shares the communication software type with the follower variant.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.Communication
{
	public class LeaderCommModule : CommModule
	{
		public LeaderCommModule() : base(DestinationAddress.Master_Comm_Module)
		{
		}

		public override HoistRole GetHoistRole()
		{
			return HoistRole.LeaderHoist;
		}

		public override SystemId SystemIdMask => SystemId.LeaderCommModule;

		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.Communication;

		public override ModuleType GetModuleType()
		{
			return ModuleType.LeaderCommModule;
		}
	}
}
