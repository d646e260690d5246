/*
 * Carries a Base and Range pair as an MPC response to MPC_MESSAGE_GET_WIFI_CLIENT_PORTS. One
 * constructor encodes both as ushort words and calls CreateMessage; the other decodes them in the
 * same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiClientPortsResponse : Message
    {
        public ushort Base { get; }
        public ushort Range { get; }
        public GetWifiClientPortsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort Base, ushort Range) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_CLIENT_PORTS, TelegramType);
            // Base is added before Range, and GetWord reads them back in that order. Because both
            // have the same width, swapping either side would silently exchange the two values.
            dataArrayCreator.AddWord(Base);
            this.Base = Base;
            dataArrayCreator.AddWord(Range);
            this.Range = Range;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetWifiClientPortsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            Base = dataArrayConsumer.GetWord();
            Range = dataArrayConsumer.GetWord();
        }
        
        public override string ToString()
        {
            // Yields text such as ", Base: 5000, Range: 10" after the base text.
            return $"{base.ToString()}" + ", " + $"Base: {Base}, " + $"Range: {Range}";
        }
    }
}
