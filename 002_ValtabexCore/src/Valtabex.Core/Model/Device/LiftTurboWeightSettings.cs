namespace Valtabex.Core.Model
{
    public struct LiftTurboWeightSettings
    {
        /// <summary>
        /// Gets or sets the start limit for the turbo
        /// </summary>
        public uint? StartLimitGram;

        /// <summary>
        /// Gets or sets the stop limit for the turbo
        /// </summary>
        public uint? StopLimitGram;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiftTurboWeightSettings"/> struct.
        /// </summary>
        /// <param name="startLimitGram">The start limit for the turbo</param>
        /// <param name="stopLimitGram">The stop limit for the turbo</param>
        public LiftTurboWeightSettings(uint? startLimitGram = null, uint? stopLimitGram = null)
        {
            StartLimitGram = startLimitGram;
            StopLimitGram = stopLimitGram;
        }
    }
}
