using System;

namespace Valtabex.Core.Enums
{
    [Flags()]
    public enum ThirdGenErrors
    {
        ErrorFlagNone = 0x00000000,                     // No Error
        ErrorFlagBrake = 0x00000001,                    // Brake Issue
        ErrorFlagPower = 0x00000002,                    // Power Problem
        ErrorFlagTacho = 0x00000004,                    // Tacho Issue
        ErrorFlagHardwareOvercurrent = 0x00000008,      // Hardware Overcurrent Protection
        ErrorFlagCriticalTimeout = 0x00000010,          // Critical Timeout
        ErrorFlagLoadFault = 0x00000020,                // Load Error
        ErrorFlagLoadOverload = 0x00000040,             // Load Overload
        ErrorFlagBatteryLow = 0x00000080,               // Battery Low
        ErrorFlagBatteryCritical = 0x00000100,          // Battery Critical
        ErrorFlagBatteryHypercritical = 0x00000200,     // Battery Hypercritical
        ErrorFlagMasterCommTimeout = 0x00000400,        // Master Comm Timeout
        ErrorFlagSlaveCommTimeout = 0x00000800,         // Slave Comm Timeout
        ErrorFlagMasterSlaveMotorsafetyMissing = 0x00001000,    // Master Slave Motorsafety Missing
        ErrorFlagInstallationFailedToStepDown = 0x00002000,     // Installation Failed To Step Down
        ErrorFlagInstallationFailedToReachRail = 0x00004000,    // Installation Failed To Reach Rail
        ErrorFlagInstallationFailedToReachLock = 0x00008000,    // Installation Failed To Reach Lock
        ErrorFlagMasterCommMissing = 0x00010000,        // Master Comm Missing
        ErrorFlagSlaveCommMissing = 0x00020000,         // Slave Comm Missing
        ErrorFlagMasterAuxMissing = 0x00040000,         // Master Aux Missing
        ErrorFlagSlaveMasterMotorsafetyMissing = 0x00080000,    // Slave Master Motorsafety Missing
        ErrorFlagSlaveSlaveMotorsafetyMissing = 0x00100000,     // Slave Slave Motorsafety Missing
        ErrorFlagInstallationUninstallRetries = 0x00200000,     // Installation Uninstall Retries
        ErrorFlagInstallationUninstallVerificationRetries = 0x00400000,     // Installation Uninstall verification Retries
        ErrorFlagInstallationInstallVerificationRetries = 0x00800000,     // Installation Install verification Retries
    }
}
