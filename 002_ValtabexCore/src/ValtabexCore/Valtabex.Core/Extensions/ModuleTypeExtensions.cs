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
                case ModuleType.HandControl:
                case ModuleType.HandControlV2:
                    return DestinationAddress.HandControl;
                case ModuleType.MasterMasterMotorsafety:
                case ModuleType.FloorLifterMotorsafety:
                    return DestinationAddress.MasterMasterMotorSafety;
                case ModuleType.MasterSlaveMotorsafety:
                    return DestinationAddress.MasterSlaveMotorSafety;
                case ModuleType.SlaveMasterMotorsafety:
                    return DestinationAddress.SlaveMasterMotorSafety;
                case ModuleType.SlaveSlaveMotorsafety:
                    return DestinationAddress.SlaveSlaveMotorSafety;
                case ModuleType.MasterCommunication:
                    return DestinationAddress.MasterCommunication;
                case ModuleType.SlaveCommunication:
                    return DestinationAddress.SlaveCommunication;
                case ModuleType.MasterAuxiliary:
                case ModuleType.FloorLifterAuxiliary:
                    return DestinationAddress.MasterAuxiliary;
                default:
                    return DestinationAddress.Broadcast;
            }
        }

        public static SystemId GetSystemIdMask(this ModuleType module)
        {
            switch (module)
            {
                case ModuleType.MasterMasterMotorsafety:
                case ModuleType.FloorLifterMotorsafety:
                    return SystemId.MasterMasterMotorsafety;
                case ModuleType.MasterSlaveMotorsafety:
                    return SystemId.MasterSlaveMotorsafety;
                case ModuleType.SlaveMasterMotorsafety:
                    return SystemId.SlaveMasterMotorsafety;
                case ModuleType.SlaveSlaveMotorsafety:
                    return SystemId.SlaveSlaveMotorsafety;
                case ModuleType.MasterCommunication:
                    return SystemId.MasterCommunication;
                case ModuleType.SlaveCommunication:
                    return SystemId.SlaveCommunication;
                case ModuleType.FloorLifterAuxiliary:
                    return SystemId.MasterAuxiliary;
                case ModuleType.MasterAuxiliary:
                    return SystemId.MasterAuxiliary | SystemId.MasterAuxiliaryAsInstallation;
                default:
                    return SystemId.None;
            }
        }

        public static SourceAddress GetSource(this ModuleType module)
        {
            return (SourceAddress)module.GetDestination();
        }
    }
}
