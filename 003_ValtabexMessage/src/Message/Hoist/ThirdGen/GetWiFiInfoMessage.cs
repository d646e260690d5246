/*
 * Builds the request telegram for a module's Wi-Fi access point details, with message type
 * MESS_WIFI_WIFI_INFO and the single payload byte 0x80. The main constructor fills DataBytes and
 * TelegramType and only then calls CreateMessage. The obsolete overload runs that constructor
 * first and sets SourceAddress afterwards. The byte-list overload adopts an already received
 * payload instead.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Requests information about the Wi-Fi access point the module is connected to.
    /// The result is returned in a <see cref="GetWiFiInfoResponse"/>.
    /// </summary>
    public class GetWiFiInfoMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetWiFiInfoResponse);

        /// <inheritdoc />
        public GetWiFiInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Only a List<byte> is kept, because the as cast yields null for any other sequence
            // type; CreateMessage is not called on this path.
            DataBytes = dataBytes as List<byte>;
        }

        /// <inheritdoc />
        [Obsolete(
           "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetWiFiInfoMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public GetWiFiInfoMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // MESS_WIFI_WIFI_INFO
            var builder = new DataArrayCreator(MessageType.MESS_WIFI_WIFI_INFO);
            // Leading flags byte; GetWiFiInfoResponse writes the same value first, and its parser
            // reads and discards it.
            builder.AddByte(0x80);
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return  $"{base.ToString()}, MESS_WIFI_WIFI_INFO";
        }
    }
}
