/*
 * Builds and parses the Wi-Fi status reply carried in a product-specific hoist telegram. One
 * constructor packs a sub-type byte, signal strength, security mode, band, channel and
 * access-point MAC into DataBytes, then calls CreateMessage. The other reads the same fields back
 * from received bytes in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
	public class GetWiFiInfoResponse : Message
	{
		/// <summary>
		/// Parsing reads exactly this many MAC bytes, so an address built here must be six bytes
		/// long for both constructors to agree.
		/// </summary>
		private const int MacAddressByteCount = 6;

		public GetWiFiInfoResponse
			(DestinationAddress destinationAddress,
				SourceAddress sourceAddress,
				int rssiValue,
				SecurityMode securityMode,
				WifiBand band,
				byte channel,
				PhysicalAddress apMacAddress) : base(destinationAddress, sourceAddress)
		{
			var creator = new DataArrayCreator(MessageType.HOIST_PRODUCT_SPECIFIC);
			creator.AddByte((byte) ProductSpecificMessageType.MC_MESS_GET_WIFI_INFO);
			RssiValue = rssiValue;
			// RSSI travels as its magnitude: -60 is written as 60 and negated back to -60 on
			// parsing, so only values from -255 to 0 round-trip.
			creator.AddByte((byte) -RssiValue);
			SecurityMode = securityMode;
			creator.AddByte((byte) SecurityMode);
			Band = band;
			creator.AddByte((byte) Band);
			Channel = channel;
			creator.AddByte(Channel);
			ApMacAddress = apMacAddress;
			creator.AddByteArray(ApMacAddress.GetAddressBytes());
			DataBytes = creator.DataBytes;
			TelegramType = TelegramType.Response;
			CreateMessage();
		}

		public GetWiFiInfoResponse(
			DestinationAddress destinationAddress,
			SourceAddress sourceAddress,
			IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
		{
			TelegramType = TelegramType.Response;
			DataBytes = dataBytes as List<byte>;
			var consumer = new DataArrayConsumer(DataBytes);
			// Discards the sub-type byte that precedes the fields.
			consumer.GetByte();
			RssiValue = -consumer.GetByte();
			SecurityMode = (SecurityMode) consumer.GetByte();
			Band = (WifiBand) consumer.GetByte();
			Channel = consumer.GetByte();
			var apMacAddressBytes = consumer.GetByteArray(MacAddressByteCount).ToArray();
			ApMacAddress = new PhysicalAddress(apMacAddressBytes);
		}

		public int RssiValue { get; }
		public SecurityMode SecurityMode { get; }
		public WifiBand Band { get; }
		public byte Channel { get; }
		public PhysicalAddress ApMacAddress { get; }

		public override string ToString()
		{
			return $"{base.ToString()}; RSSI: {RssiValue}; Security: {SecurityMode}; " +
			       $"Band: {Band}; Channel: {Channel}; AP MAC: {ApMacAddress}";
		}
	}
}
