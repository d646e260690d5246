/*
 * Encodes and decodes the reply to GetWiFiInfoMessage, describing the access point a module is
 * connected to. The payload starts with a flags byte. Next come the negated RSSI, security mode,
 * band and channel, one byte each, then the six-byte access point MAC address. The value
 * constructor writes these in order and calls CreateMessage. The byte-list constructor reads them
 * back in the same order and discards the flags byte.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Returns results from <see cref="GetWiFiInfoMessage"/>
    /// </summary>
    public class GetWiFiInfoResponse : Message
    {
        /// <summary>
        /// Fixed MAC length used when parsing, so a PhysicalAddress of any other length would not
        /// read back as written.
        /// </summary>
        private const int MacAddressByteCount = 6;

        /// <inheritdoc />
        public GetWiFiInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            int rssiValue, SecurityMode securityMode, WifiBand band, byte channel, PhysicalAddress apMacAddress)
            : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_WIFI_WIFI_INFO);
            builder.AddByte(0x80);

            RssiValue = rssiValue;
            // RSSI travels as its magnitude: -67 is sent as byte 67 and the parser negates it
            // back, so values round-trip only from -255 to 0.
            builder.AddByte((byte)-RssiValue);

            SecurityMode = securityMode;
            builder.AddByte((byte)SecurityMode);

            Band = band;
            builder.AddByte((byte)Band);

            Channel = channel;
            builder.AddByte(Channel);

            ApMacAddress = apMacAddress;
            builder.AddByteArray(ApMacAddress.GetAddressBytes());

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <inheritdoc />
        public GetWiFiInfoResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            dataConsumer.GetByte(); // Flags reserved

            RssiValue = -dataConsumer.GetByte();
            // Enum casts accept any byte, so an undefined value yields an unnamed SecurityMode or
            // WifiBand rather than an error.
            SecurityMode = (SecurityMode)dataConsumer.GetByte();
            Band = (WifiBand)dataConsumer.GetByte();
            Channel = dataConsumer.GetByte();
            var macAddress = dataConsumer.GetByteArray(MacAddressByteCount).ToArray();
            ApMacAddress = new PhysicalAddress(macAddress);
        }

        public int RssiValue { get; }

        public SecurityMode SecurityMode { get; }

        public WifiBand Band { get; }

        public byte Channel { get; }

        public PhysicalAddress ApMacAddress { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}" +
                $"; RSSI: {RssiValue}" +
                $"; Security: {SecurityMode}" +
                $"; Band: {Band}" +
                $"; Channel: {Channel}" +
                $"; AP MAC: {ApMacAddress}";
        }
    }
}
