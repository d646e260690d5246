namespace Valtabex.Core.Model
{
    /// <summary>
    /// Lift turbo settings
    /// </summary>
    public struct LiftTurboSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether the Turbo is enabled/disable
        /// </summary>
        public bool? Enabled { get; internal set; }

        /// <summary>
        /// Gets or sets the start limit for the turbo
        /// </summary>
        public uint? StartLimitWatt;

        /// <summary>
        /// Gets or sets the stop limit for the turbo
        /// </summary>
        public uint? StopLimitWatt;

        /// <summary>
        /// Gets or sets the value of 100% motor speed
        /// </summary>
        public ushort? SpeedMillimetersPerSecond;

        /// <summary>
        /// Gets or sets the time the turbo is waiting before turning off the motor and changing verity
        /// </summary>
        public ushort? ToggleDelayMs;

        /// <summary>
        /// Gets or sets the time before the turbo activates
        /// </summary>
        public ushort? TurboActivationDelayMs;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiftTurboSettings"/> struct.
        /// </summary>
        /// <param name="startLimitWatt">The start limit for the turbo</param>
        /// <param name="stopLimitWatt">The stop limit for the turbo</param>
        /// <param name="speedMillimetersPerSecond">The value of 100% motor speed</param>
        /// <param name="toggleDelayMs">The time the turbo is waiting before turning off the motor and changing verity</param>
        /// <param name="turboActivationDelayMs">The time before the turbo activates</param>
        public LiftTurboSettings(uint? startLimitWatt = null, uint? stopLimitWatt = null, ushort? speedMillimetersPerSecond = null, ushort? toggleDelayMs = null, ushort? turboActivationDelayMs = null)
        {
            Enabled = null;
            StartLimitWatt = startLimitWatt;
            StopLimitWatt = stopLimitWatt;
            SpeedMillimetersPerSecond = speedMillimetersPerSecond;
            ToggleDelayMs = toggleDelayMs;
            TurboActivationDelayMs = turboActivationDelayMs;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiftTurboSettings"/> struct.
        /// </summary>
        /// <param name="enabled">Whether the Turbo has been enabled/disable</param>
        /// <param name="startLimitWatt">The start limit for the turbo</param>
        /// <param name="stopLimitWatt">The stop limit for the turbo</param>
        /// <param name="speedMillimetersPerSecond">The value of 100% motor speed</param>
        /// <param name="toggleDelayMs">The time the turbo is waiting before turning off the motor and changing verity</param>
        /// <param name="turboActivationDelayMs">The time before the turbo activates</param>
        internal LiftTurboSettings(
            bool? enabled = null,
            uint? startLimitWatt = null,
            uint? stopLimitWatt = null,
            ushort? speedMillimetersPerSecond = null,
            ushort? toggleDelayMs = null,
            ushort? turboActivationDelayMs = null)
        {
            Enabled = enabled;
            StartLimitWatt = startLimitWatt;
            StopLimitWatt = stopLimitWatt;
            SpeedMillimetersPerSecond = speedMillimetersPerSecond;
            ToggleDelayMs = toggleDelayMs;
            TurboActivationDelayMs = turboActivationDelayMs;
        }
    }
}
