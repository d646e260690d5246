using System.Net.NetworkInformation;

namespace Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties
{
    using Message.Enums;
    using Enums;
    using System;

    /// <inheritdoc cref="ISimpleReadProperty" />
    public class FoundNetworkInfoProperty : ISimpleReadProperty
    {
        #region Constants

        /// <summary>
        /// These five values are what AreDefaults checks against. Changing one here changes both
        /// the initial state and what counts as defaults.
        /// </summary>
        private const int DefaultRssiValue = -255;
        private const SecurityMode DefaultSecurityMode = SecurityMode.Unknown;
        private const byte DefaultChannelValue = 0xFF;
        /// <summary>
        /// This is cast to WifiBand, and the cast compiles and runs whether or not the enum names
        /// 255. ToString prints a bare number when no member matches.
        /// </summary>
        private const int DefaultBandValue = 0xFF;
        private const string DefaultMacAddressValue = "000000000000";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FoundNetworkInfoProperty"/> class.
        /// By default it is created in READ mode.
        /// </summary>
        /// <param name="read">If true, the instance is created as <see cref="IsRead"/>.</param>
        public FoundNetworkInfoProperty(bool read = true)
        {
            this.IsRead = !read;
            this.RssiValue = DefaultRssiValue;
            this.SecurityMode = DefaultSecurityMode;
            this.Band = (WifiBand)DefaultBandValue;
            this.Channel = DefaultChannelValue;
            // PhysicalAddress.ToString gives twelve upper-case hex digits with no separators, so
            // the all-zero address prints as "000000000000" and matches the string compare in
            // AreDefaults.
            this.ApMacAddress = PhysicalAddress.Parse(DefaultMacAddressValue);
        }

        /// <summary>
        /// Gets the received signal strength indicator value.
        /// </summary>
        public int RssiValue { get; internal set; }

        /// <summary>
        /// Gets the security mode.
        /// </summary>
        public SecurityMode SecurityMode { get; internal set; }

        /// <summary>
        /// Gets the wifi band.
        /// </summary>
        public WifiBand Band { get; internal set; }

        /// <summary>
        /// Gets the wifi channel.
        /// </summary>
        public byte Channel { get; internal set; }

        /// <summary>
        /// Gets the hardware MAC address.
        /// </summary>
        public PhysicalAddress ApMacAddress { get; internal set; }

        /// <inheritdoc />
        public PropertyType Type => PropertyType.WiFiFoundNetworkInfo;

        /// <inheritdoc />
        public string Value => this.ToString();

        /// <inheritdoc />
        public bool IsRead { get; set; }

        /// <summary>
        /// Indicates whether this instance of <see cref="FoundNetworkInfoProperty" /> has default values.
        /// </summary>
        /// <returns><c>true</c> if all properties has default values, <c>false</c> otherwise.</returns>
        public bool AreDefaults() => this.RssiValue == DefaultRssiValue &&
               this.SecurityMode == DefaultSecurityMode &&
               this.Band == (WifiBand)DefaultBandValue &&
               this.Channel == DefaultChannelValue &&
               string.Equals(this.ApMacAddress.ToString(), DefaultMacAddressValue);

        /// <summary>
        /// Value returns this text, so it is a summary rather than a parseable value. It calls
        /// AreDefaults, which throws if ApMacAddress has been set to null.
        /// </summary>
        public override string ToString() => $"WiFi found network info; IsRead: {this.IsRead}; " +
                                             $"RSSI: {this.RssiValue}; " +
                                             $"Security: {this.SecurityMode}; " +
                                             $"Band: {this.Band}; " +
                                             $"Channel: {this.Channel}; " +
                                             $"AP MAC: {this.ApMacAddress}; " +
                                             $"Defaults: {this.AreDefaults()};";
    }
}
