/*
 * Describes the follower hoist's communication module, reached at the slave communication address,
 * with a fixed role, system id and software type.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Modules.ThirdGen.Communication
{
	public class FollowerCommModule : CommModule
	{
		public FollowerCommModule() : base(DestinationAddress.Slave_Comm_Module)
		{
		}

		public override HoistRole GetHoistRole()
		{
			return HoistRole.FollowerHoist;
		}

		public override SystemId SystemIdMask => SystemId.FollowerCommModule;

		public override ThirdGenSoftwareType DefaultSoftwareType => ThirdGenSoftwareType.Communication;

		public override ModuleType GetModuleType()
		{
			return ModuleType.FollowerCommModule;
		}
	}
}
