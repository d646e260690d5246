/*
 * Carries the Wi-Fi module's 6-byte MAC address in an MPC response. Sending checks the array
 * length and writes each byte in array order. Parsing reads six bytes back into a new array.
 * GetWifiMacAddressMessage names this type as its DefaultResponse.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiMacAddressResponse : Message
    {
        /// <summary>
        /// Exact byte count for MacAddress, used for both the length check and the read; the
        /// Description attribute on the property carries the same value as text.
        /// </summary>
        private const int MacAddressMaxLength = 6;

        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiMacAddressResponse"/> class for message creation</summary>
        public GetWifiMacAddressResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte[] MacAddress) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_MAC_ADDRESS, TelegramType);
            #region Array length validation
            // Any array that is not exactly 6 bytes, such as an 8-byte one, throws
            // ArgumentException before DataBytes is set or CreateMessage runs.
            if (MacAddress.Length != MacAddressMaxLength)
            {
                throw new ArgumentException("MacAddress has length of " + MacAddress.Length + ", the expected length is " + MacAddressMaxLength);
            }
            #endregion
            // Bytes go out one at a time in index order, so MacAddress[0] is the first payload
            // byte after the header.
            foreach (var item in MacAddress)
            {
                dataArray.AddByte(item);
            }
            // Stores the caller's array instance itself, not a copy.
            this.MacAddress = MacAddress;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiMacAddressResponse"/> class for message parsing</summary>
        public GetWifiMacAddressResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // ToArray gives the property a byte[] whatever sequence type GetByteArray returns.
            MacAddress = dataArray.GetByteArray(MacAddressMaxLength).ToArray();
        }
        #endregion

        #region properties
        [System.ComponentModel.Description("6")]
        public byte[] MacAddress { get; }
        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            // Bytes print in decimal, so {0, 17, 34, 51, 68, 85} gives "MacAddress: 0, 17, 34, 51,
            // 68, 85" rather than hex.
            return base.ToString() + ", " + $"MacAddress: {string.Join(", ", MacAddress)}";
        }
        #endregion
    }
}
