using Valtabex.Message.Enums;
using Valtabex.Message.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valtabex.Message.WiFi
{
    using Message = Valtabex.Message.Hoist.Message;

    /// <summary>
    /// Represents the Wifi Message SetWpaPsk, which can be used to set the WPA-Key on the WiFi-Module of a hoist.
    /// </summary>
    /// <example>
    /// <code>
    /// WifiSetWpaPsk wifiSetWpaPsk = new WifiSetWpaPsk("averysecretpasswordforthewepkey");
    /// </code>
    /// </example>
    [DataContract]
    [Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetWpaPsk : WifiMessage, IWifiWriteMessage
    {
        /// <summary>
        /// The secret WAP key.
        /// </summary>
        [DataMember(IsRequired = true)]
        private readonly string wpaKey;

        /// <summary>
        /// The maximum string size that the WPA key must not exceed.
        /// </summary>
        private const int MaxPasswordLength = 63;

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiSetWpaPsk"/> class.
        /// </summary>
        /// <param name="wpaKey">The secret WAP key that the WiFi module needs to enable a secure WAP connection.</param>
        /// <exception cref="ApplicationException">Thrown if the length of the wpaKey string exceeds 63 characters.</exception>
        /// <exception cref="ApplicationException">Thrown if the length of the wpaKey string is 0.</exception>
        public WifiSetWpaPsk(string wpaKey)
        {
            if (wpaKey.Length > WifiSetWpaPsk.MaxPasswordLength)
            {
                throw new ApplicationException
                {
                    Data = { { 0, 2014 } }
                };
            }

            if (wpaKey.Length == 0)
            {
                throw new ApplicationException
                {
                    Data = { { 0, 2015 } }
                };
            }

            this.wpaKey = wpaKey;
        }

        /// <summary>
        /// Gets the secret WAP key.
        /// </summary>
        public string WpaKey
        {
            get
            {
                return this.wpaKey;
            }
        }

        /// <summary>
        /// Generates instances of WifiMessageWpaPsk, based on this instance of WifiSetWpaPsk.
        /// </summary>
        /// <returns>A list of WifiMessageWpaPsk.</returns>
        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<string> chunks = new List<string>(WifiMessage.CutString(this.WpaKey, 23));

            List<Message> messages = new List<Message>();

            for (int i = 0; i < chunks.Count - 1; i++)
            {
                messages.Add(new WifiMessageWpaPsk(DestinationAddress.Interface, SourceAddress.Hoist, WifiMessage.MakeControlByte(ControlByte.Write, chunks[i].Length), chunks[i]));
            }

            int length = chunks[chunks.Count - 1].Length;

            messages.Add(new WifiMessageWpaPsk(DestinationAddress.Interface, SourceAddress.Hoist, WifiMessage.MakeControlByte(ControlByte.Write, ControlByte.Last, length), chunks[chunks.Count - 1]));

            return messages;
        }
    }
}
