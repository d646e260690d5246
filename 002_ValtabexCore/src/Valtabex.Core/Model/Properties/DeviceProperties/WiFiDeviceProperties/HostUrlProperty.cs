namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Enums;
    using System;

    /// <inheritdoc cref="ISimpleReadWriteProperty{WiFi host url}" />
    public class HostUrlProperty : ISimpleReadWriteProperty<Uri>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HostUrlProperty"/> class.
        /// </summary>
        public HostUrlProperty()
        {
            this.IsRead = false;
            this.IsWritten = true;
            // This placeholder keeps Value non-null on a new instance. The instance is flagged for
            // writing, like the other parameterless property constructors.
            this.Value = new Uri("http://default.com");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HostUrlProperty"/> class.
        /// </summary>
        /// <param name="hostUrl">The host URL.</param>
        public HostUrlProperty(Uri hostUrl)
        {
            this.Value = hostUrl;
            this.IsRead = true;
            this.IsWritten = false;
        }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiHostUrl;

        /// <inheritdoc />
        string IProperty.Value => this.Value?.Authority;

        /// <summary>
        /// Gets or sets the host URL.
        /// </summary>
        /// <value>The URL.</value>
        /// <inheritdoc cref="IProperty.Value" />
        public Uri Value { get; set; }

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <inheritdoc />
        public bool IsWritten { get; set; }

        public override string ToString() => $"WiFi host url. {this.Value?.Authority}; IsRead: {this.IsRead}; ; IsWritten: {this.IsWritten};";
    }
}
