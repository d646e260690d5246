/*
 * Maps each ModuleType to its bus addressing: a DestinationAddress for messages, a SystemId mask,
 * and a SourceAddress derived from the destination. The floor lifter motorsafety and aux modules
 * reuse the leader addresses of their counterparts. Any module type not listed falls back to
 * Broadcast or SystemId.None.
 */
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class ModuleTypeExtensions
    {
        public static DestinationAddress GetDestination(this ModuleType module)
        {
            switch (module)
            {
                case ModuleType.HandControlV1:
                case ModuleType.HandControlV2:
                    // Both hand control generations share one address, so the destination alone
                    // does not tell them apart.
                    return DestinationAddress.Basic_Hand_Control;
                case ModuleType.LeaderMotorsafety1:
                case ModuleType.FloorLifterMotorsafety:
                    return DestinationAddress.Master_MS1;
                case ModuleType.LeaderMotorsafety2:
                    return DestinationAddress.Master_MS2;
                case ModuleType.FollowerMotorsafety1:
                    return DestinationAddress.Slave_MS1;
                case ModuleType.FollowerMotorsafety2:
                    return DestinationAddress.Slave_MS2;
                case ModuleType.LeaderCommModule:
                    return DestinationAddress.Master_Comm_Module;
                case ModuleType.FollowerCommModule:
                    return DestinationAddress.Slave_Comm_Module;
                case ModuleType.LeaderAuxModule:
                case ModuleType.FloorLifterAuxModule:
                    return DestinationAddress.Master_AUX;
                default:
                    // Module types not listed above are addressed as Broadcast instead of raising
                    // an error.
                    return DestinationAddress.Broadcast;
            }
        }

        public static SystemId GetSystemIdMask(this ModuleType module)
        {
            switch (module)
            {
                case ModuleType.LeaderMotorsafety1:
                case ModuleType.FloorLifterMotorsafety:
                    return SystemId.LeaderMotorsafety1;
                case ModuleType.LeaderMotorsafety2:
                    return SystemId.LeaderMotorsafety2;
                case ModuleType.FollowerMotorsafety1:
                    return SystemId.FollowerMotorsafety1;
                case ModuleType.FollowerMotorsafety2:
                    return SystemId.FollowerMotorsafety2;
                case ModuleType.LeaderCommModule:
                    return SystemId.LeaderCommModule;
                case ModuleType.FollowerCommModule:
                    return SystemId.FollowerCommModule;
                // The floor lifter aux module gets only LeaderAuxModule, while the leader aux
                // module below also gets the GH1F bit. The two differ here even though
                // GetDestination treats them alike.
                case ModuleType.FloorLifterAuxModule:
                    return SystemId.LeaderAuxModule;
                case ModuleType.LeaderAuxModule:
                    return SystemId.LeaderAuxModule | SystemId.LeaderAuxModuleForGH1F;
                default:
                    return SystemId.None;
            }
        }

        public static SourceAddress GetSource(this ModuleType module)
        {
            // Casts the destination to SourceAddress by its underlying value, so each address must
            // have the same number in both enums. Unlisted modules get Broadcast cast in the same
            // way.
            return (SourceAddress)module.GetDestination();
        }
    }
}
