/*
 * Carries one firmware upgrade report for a module: the version it goes from and to, the current
 * status, and a progress percent. The progress percent is 0 when the raising code passes none. All
 * values are fixed at construction and only readable afterwards.
 */
using System;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;

namespace Valtabex.Core.EventHandlers
{
    public class FirmwareUpgradeEventArgs : EventArgs
    {
        public FirmwareUpgradeEventArgs(Module module, SuperFirmwareVersion toVersion, SuperFirmwareVersion fromVersion, FirmwareUpgradeStatus status, double progressPercent = 0)
        {
            Module = module;
            ToVersion = toVersion;
            FromVersion = fromVersion;
            Status = status;
            ProgressPercent = progressPercent;
        }

        public Module Module { get; }

        public SuperFirmwareVersion ToVersion { get; }

        public SuperFirmwareVersion FromVersion { get; }

        public FirmwareUpgradeStatus Status { get; }

        public double ProgressPercent { get; }
    }
}
