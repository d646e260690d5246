namespace Valtabex.Core.Model
{
    /// <summary>
    /// Horizontal settings
    /// </summary>
    public struct HorizontalSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether the horizontal detection is enable/disable
        /// </summary>
        public bool? Enabled { get; internal set; }

        /// <summary>
        /// Gets or sets the percentage of max speed to use in tug
        /// </summary>
        public byte? SpeedPct;

        /// <summary>
        /// Gets or sets the number of motors that are in use
        /// </summary>
        public byte? NumberOfMotors;

        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalSettings"/> struct.
        /// </summary>
        /// <param name="speedPct">The percentage of max speed to use in tug</param>
        /// <param name="numberOfMotors">The number of motors in use</param>
        public HorizontalSettings(byte? speedPct = null, byte? numberOfMotors = null)
        {
            Enabled = null;
            SpeedPct = speedPct;
            NumberOfMotors = numberOfMotors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalSettings"/> struct.
        /// </summary>
        /// <param name="enabled">The state of the horizontal detection</param>
        /// <param name="speedPct">The percentage of max speed to use in tug</param>
        /// <param name="numberOfMotors">The number of motors in use</param>
        internal HorizontalSettings(bool? enabled = null, byte? speedPct = null, byte? numberOfMotors = null)
        {
            Enabled = enabled;
            SpeedPct = speedPct;
            NumberOfMotors = numberOfMotors;
        }
    }
}
