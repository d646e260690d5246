namespace Valtabex.Core.Model
{
    /// <summary>
    /// Motor calibration
    /// </summary>
    public struct MotorCalibration
    {

        /// <summary>
        /// Gets or sets the calculated gain
        /// </summary>
        public ushort? GainMilliwattPerKg;

        /// <summary>
        /// Gets or sets the calculated offset
        /// </summary>
        public ushort? OffsetWatt;

        /// <summary>
        /// Gets or sets the over load limit
        /// </summary>
        public uint? OverloadLimitWatt;

        /// <summary>
        /// Initializes a new instance of the <see cref="MotorCalibration"/> struct.
        /// </summary>
        /// <param name="gainMilliwattPerKg">The calculated gain</param>
        /// <param name="offsetWatt">The calculated offset</param>
        /// <param name="overloadLimitWatt">The over load limit</param>
        public MotorCalibration(ushort? gainMilliwattPerKg = null, ushort? offsetWatt = null, uint? overloadLimitWatt = null)
        {
            GainMilliwattPerKg = gainMilliwattPerKg;
            OffsetWatt = offsetWatt;
            OverloadLimitWatt = overloadLimitWatt;
        }
    }
}
