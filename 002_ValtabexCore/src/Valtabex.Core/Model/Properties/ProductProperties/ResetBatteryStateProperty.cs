namespace Valtabex.Core.Model.Properties.ProductProperties
{
    using Enums;

    /// <summary>
    /// Represents if must to reset the battery state when write the ProductProperty.
    /// </summary>
    public class ResetBatteryStateProperty : IWriteProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResetBatteryStateProperty" /> class.
        /// </summary>
        /// <param name="configureToWrite">if set to <c>true</c> [configure to write].</param>
        public ResetBatteryStateProperty(bool configureToWrite = true)
        {
            this.IsWritten = !configureToWrite;
        }

        /// <summary>
        /// The property type which this Property represents
        /// </summary>
        public PropertyType Type => PropertyType.ResetBatteryState;

        /// <summary>
        /// The property value as a string.
        /// </summary>
        public string Value => string.Format("IsWritten: {0}", this.IsWritten);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is written.
        /// </summary>
        public bool IsWritten { get; set; }
    }
}
