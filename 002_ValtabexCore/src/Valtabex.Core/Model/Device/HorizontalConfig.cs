namespace Valtabex.Core.Model
{
    using Valtabex.Core.Enums;

    /// <summary>
    /// Configuration of the Horizontal settings
    /// </summary>
    public struct HorizontalConfig
    {
        /// <summary>
        /// Gets or sets the speed of the horizontal movement motors
        /// </summary>
        public HorizontalSpeed? Speed;

        /// <summary>
        /// Gets or sets the number of horizontal movement motors
        /// </summary>
        public byte? NumberOfMotors;


        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalConfig"/> struct.
        /// </summary>
        /// <param name="speed">The speed of the horizontal movement motors</param>
        /// <param name="numberOfMotors">The number of horizontal movement motors</param>
        public HorizontalConfig(HorizontalSpeed? speed = null, byte? numberOfMotors = null)
        {
            Speed = speed;
            NumberOfMotors = numberOfMotors;
        }
    }
}
