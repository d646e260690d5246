/*
 * Carries a single Wi-Fi band as an MPC response to MPC_MESSAGE_GET_WIFI_BAND. It is either
 * encoded from a WifiBand value and finished with CreateMessage, or decoded from a received
 * payload.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiBandResponse : Message
    {
        public WifiBand Band { get; }
        public GetWifiBandResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, WifiBand Band) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_BAND, TelegramType);
            // The band is sent as one byte; the (byte) cast keeps it unchanged only for values
            // 0–255.
            dataArrayCreator.AddByte((byte)Band);
            this.Band = Band;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetWifiBandResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // The byte is cast back without checking that it is a defined WifiBand, so unknown
            // values survive and print as numbers.
            Band = (WifiBand)dataArrayConsumer.GetByte();
        }
        
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " + $"Band: {Band}";
        }
    }
}
