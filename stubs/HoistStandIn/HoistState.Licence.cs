// Stand-in for the hoist (a device that cannot be had here): the state of the licensed product features.
// The enabled flags and expiry dates of WiFi, CLM, trainer, scale and horizontal motor stand in HoistState.cs.
using Valtabex.Message.Enums;

namespace Stubs
{
    public sealed partial class HoistState
    {
        // MPC feature settings
        public bool ServiceEnabled { get; set; }
        /// <summary>Expiry of the service feature (UNIX time); 0 = none.</summary>
        public uint ServiceExpirationDate { get; set; }
        public uint LastServiceDate { get; set; }
        public uint NextServiceDate { get; set; }
        public bool IrEnabled { get; set; }
        public IrChannel IrChannel { get; set; } = IrChannel.IR_CHANNEL_1;
        public bool InstallationMotorEnabled { get; set; }
        public ushort InstallationMaxLoadWatt { get; set; } = 300;
        public ushort InstallationOverloadedWatt { get; set; } = 350;
        public ushort InstallationBlockedWatt { get; set; } = 400;
        public ushort InstallationDirectionDiffWatt { get; set; } = 50;

        // MPC and SC turbo settings
        public bool TurboEnabled { get; set; }
        public uint TurboStartLimitGram { get; set; }
        public uint TurboStopLimitGram { get; set; }
        public uint TurboStartLimitWatt { get; set; } = 150;
        public uint TurboStopLimitWatt { get; set; } = 250;
        public ushort TurboSpeedMmPerS { get; set; } = 60;
        public ushort TurboToggleDelayMs { get; set; } = 500;

        /// <summary>How many feature or parameter writes (the Set* requests of the licence answers) the hoist received.</summary>
        public int SettingWrites { get; set; }
    }
}
