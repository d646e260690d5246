namespace Valtabex.Core.Model
{
    /// <summary>
    /// Installation settings
    /// </summary>
    public struct InstallationMotorSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether the Installation is enable/disable
        /// </summary>
        public bool? Enabled { get; internal set; }

        /// <summary>
        /// Gets or sets the maximum load for the installation phase
        /// </summary>
        public ushort? MaxLoadToInstallWatt;

        /// <summary>
        /// Gets or sets the overloaded Wattage
        /// </summary>
        public ushort? OverloadedWatt;

        /// <summary>
        /// Gets or sets the Wattage of which the motor is blocked
        /// </summary>
        public ushort? BlockedWatt;

        /// <summary>
        /// Gets or sets the difference in Wattage when changing direction
        /// </summary>
        public ushort? DirectionDiffWatt;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationMotorSettings"/> struct.
        /// </summary>
        /// <param name="maxLoadToInstallWatt">The maximum load for the installation phase</param>
        /// <param name="overloadedWatt">The overloaded Wattage</param>
        /// <param name="blockedWatt">The Wattage of which the motor is blocked</param>
        /// <param name="directionDiffWatt">The difference in Wattage when changing direction</param>
        public InstallationMotorSettings(ushort? maxLoadToInstallWatt = null, ushort? overloadedWatt = null, ushort? blockedWatt = null, ushort? directionDiffWatt = null)
        {
            Enabled = null;
            MaxLoadToInstallWatt = maxLoadToInstallWatt;
            OverloadedWatt = overloadedWatt;
            BlockedWatt = blockedWatt;
            DirectionDiffWatt = directionDiffWatt;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationMotorSettings"/> struct.
        /// </summary>
        /// <param name="enabled">The state of the Installation</param>
        /// <param name="maxLoadToInstallWatt">The maximum load for the installation phase</param>
        /// <param name="overloadedWatt">The overloaded Wattage</param>
        /// <param name="blockedWatt">The Wattage of which the motor is blocked</param>
        /// <param name="directionDiffWatt">The difference in Wattage when changing direction</param>
        internal InstallationMotorSettings(bool? enabled = null, ushort? maxLoadToInstallWatt = null, ushort? overloadedWatt = null, ushort? blockedWatt = null, ushort? directionDiffWatt = null)
        {
            Enabled = enabled;
            MaxLoadToInstallWatt = maxLoadToInstallWatt;
            OverloadedWatt = overloadedWatt;
            BlockedWatt = blockedWatt;
            DirectionDiffWatt = directionDiffWatt;
        }
    }
}
