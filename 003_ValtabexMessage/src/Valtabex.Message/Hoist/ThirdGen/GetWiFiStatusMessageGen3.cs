/*
 * Builds the request for the Wi-Fi status of a softstarter as a MESS_WIFI_STATUS telegram whose
 * payload is the single flags byte 0x80. The reply type is GetWiFiStatusResponseGen3, and the
 * request defaults are three attempts at 1000 ms. The main constructor sets DataBytes and
 * TelegramType before CreateMessage. The obsolete overload delegates to it and then sets
 * SourceAddress, and the byte-list overload adopts a received payload without parsing it.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Request for current Wi-Fi status/state of the softstarter.
    /// </summary>
    public class GetWiFiStatusMessageGen3 : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetWiFiStatusResponseGen3);

        /// <inheritdoc />
        public GetWiFiStatusMessageGen3(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Stored only if the argument is a List<byte>; otherwise the as cast stores null.
            DataBytes = dataBytes as List<byte>;
        }

        /// <inheritdoc />
        [Obsolete(
           "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetWiFiStatusMessageGen3(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public GetWiFiStatusMessageGen3(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // MESS_WIFI_STATUS
            var builder = new DataArrayCreator(MessageType.MESS_WIFI_STATUS);
            // Same leading flags byte that GetWiFiStatusResponseGen3 writes first and skips when
            // parsing.
            builder.AddByte(0x80);
            DataBytes = builder.DataBytes;
            
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, MESS_WIFI_STATUS";
        }
    }
}
