using Valtabex.Message.Enums;
using Valtabex.Message.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Valtabex.Message.WiFi
{
    using Message = Valtabex.Message.Hoist.Message;

    /// <summary>
    /// Represents the Wifi Message SetWep, which can be used to set the WEP-Key on the WiFi-Module of a hoist.
    /// </summary>
    /// <example>
    /// <code>
    /// WifiSetWep wifiSetWep = new WifiSetWep(new List&lt;byte&gt;() { 102, 22, 250, 8, 255, 19, 1, 22, 250, 100 });
    /// </code>
    /// </example>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetWep : WifiMessage, IWifiWriteMessage
    {
        /// <summary>
        /// The bytes that make up the WEP key.
        /// </summary>
        [DataMember(IsRequired = true)]
        private readonly List<byte> wepKeyBytes;

        /// <summary>
        /// The max length of a message for this type.
        /// </summary>
        private const int MaxLength = 23;

        /// <summary>
        /// The max length of the key.
        /// </summary>
        private const int MaxKeyLength = 26;

        /// <summary>
        /// The length of the ending message.
        /// </summary>
        private const int Remainder = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiSetWep"/> class.
        /// </summary>
        /// <param name="wepKeyBytes">A list of bytes that make up the key.</param>
        public WifiSetWep(IEnumerable<byte> wepKeyBytes)
        {
            this.wepKeyBytes = Preconditions.CheckNotNull(wepKeyBytes.ToList(), nameof(wepKeyBytes));

            if (this.WepKeyBytes.Count != 10 && this.WepKeyBytes.Count != WifiSetWep.MaxKeyLength)
            {
                throw new ApplicationException
                {
                    Data = { { 0, 2013 } }
                };
            }
        }

        /// <summary>
        /// Gets the bytes that make up the WEP key.
        /// </summary>
        public List<byte> WepKeyBytes
        {
            get
            {
                return this.wepKeyBytes;
            }
        }

        /// <summary>
        /// Displays WepKeyBytes.
        /// </summary>
        /// <returns>A string that represents WepKeyBytes.</returns>
        public override string ToString()
        {
            return string.Format("WepKeyBytes: {0}", this.WepKeyBytes);
        }

        /// <summary>
        /// Interface member that converts this instance to a list of Messages.
        /// </summary>
        /// <returns>A list of Messages.</returns>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> messages = new List<Message>();

            if (this.WepKeyBytes.Count == 10)
            {
                messages.Add(new WifiMessageWep(DestinationAddress.Interface, SourceAddress.Hoist, WifiMessage.MakeControlByte(ControlByte.Write, ControlByte.Last, this.WepKeyBytes.Count), this.WepKeyBytes));
            }
            else if (this.WepKeyBytes.Count == WifiSetWep.MaxKeyLength)
            {
                messages.Add(new WifiMessageWep(DestinationAddress.Interface, SourceAddress.Hoist, WifiMessage.MakeControlByte(ControlByte.Write, ControlByte.Write, WifiSetWep.MaxLength), this.WepKeyBytes.GetRange(0, WifiSetWep.MaxLength)));
                messages.Add(new WifiMessageWep(DestinationAddress.Interface, SourceAddress.Hoist, WifiMessage.MakeControlByte(ControlByte.Write, ControlByte.Last, WifiSetWep.Remainder), this.WepKeyBytes.GetRange(WifiSetWep.MaxLength, WifiSetWep.Remainder)));
            }

            return messages;
        }
    }
}
