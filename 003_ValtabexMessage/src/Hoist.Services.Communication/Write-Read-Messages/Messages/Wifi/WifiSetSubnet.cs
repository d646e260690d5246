using Valtabex.Message.Enums;
using Valtabex.Message.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;

namespace Valtabex.Message.WiFi
{
    using Message = Valtabex.Message.Hoist.Message;

    /// <summary>
    /// Represents the Wifi Message SetSubnet, which can be used to set the Subnet-mask on the WiFi-Module of a hoist.
    /// </summary>
    /// <example>
    /// <code>
    /// WifiSetSubnet wifiSetSubnet = new WifiSetSubnet(IPAddress.Parse("255.255.0.0"));
    /// </code>
    /// </example>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetSubnet : WifiMessage, IWifiWriteMessage
    {
        /// <summary>
        /// The subnet that the Wifi module to accept.
        /// </summary>
        [DataMember(IsRequired = true)]
        private readonly IPAddress subnet;

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiSetSubnet"/> class.
        /// </summary>
        /// <param name="subnet">The subnet that the Wifi module to accept.</param>
        public WifiSetSubnet(IPAddress subnet)
        {
            this.subnet = Preconditions.CheckNotNull(subnet, nameof(subnet));
        }

        /// <summary>
        /// Gets the subnet that the Wifi module to accept.
        /// </summary>
        public IPAddress Subnet
        {
            get
            {
                return this.subnet;
            }
        }

        /// <summary>
        /// Displays Subnet.
        /// </summary>
        /// <returns>A string that represents Subnet.</returns>
        public override string ToString()
        {
            return string.Format("Subnet: {0}", this.Subnet);
        }

        /// <summary>
        /// Creates a list of messages based on this instance.
        /// </summary>
        /// <returns>A list of messages.</returns>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> messages = new List<Message>();

            messages.Add(new WifiMessageSubnet(DestinationAddress.Interface, SourceAddress.Hoist, WifiMessage.MakeControlByte(ControlByte.Write), this.Subnet.ToString()));

            return messages;
        }
    }
}
