namespace Valtabex.Core.Model
{
    using Valtabex.Message.Enums;

    /// <summary>
    /// IR settings
    /// </summary>
    public struct IRSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether the IR transmission is enable/disable
        /// </summary>
        public bool? Enabled { get; internal set; }

        /// <summary>
        /// Gets or sets IR channel to use on the IR transmitter
        /// </summary>
        public IrChannel? Channel;

        /// <summary>
        /// Initializes a new instance of the <see cref="IRSettings"/> struct.
        /// </summary>
        /// <param name="channel">The IR channel to use on the IR transmitter</param>
        public IRSettings(IrChannel? channel = null)
        {
            Enabled = null;
            Channel = channel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IRSettings"/> struct.
        /// </summary>
        /// <param name="enabled">The state of the IR transmission</param>
        /// <param name="channel">The IR channel to use on the IR transmitter</param>
        internal IRSettings(bool? enabled = null, IrChannel? channel = null)
        {
            Enabled = enabled;
            Channel = channel;
        }
    }
}
