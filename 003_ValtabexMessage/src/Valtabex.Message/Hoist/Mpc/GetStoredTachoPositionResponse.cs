/*
 * Builds and parses the MPC response that carries a single stored tacho position as one unsigned
 * 32-bit value. Building writes that value as a double word through DataArrayCreator and calls
 * CreateMessage; parsing reads one double word back from the payload through DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStoredTachoPositionResponse : Message
    {
        public GetStoredTachoPositionResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, uint Tacho) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator =
                new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STORED_TACHO_POSITION, TelegramType);
            // A single scalar, so there is no length check as in the array-based responses.
            dataArrayCreator.AddDoubleWord(Tacho);
            this.Tacho = Tacho;
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        
        public GetStoredTachoPositionResponse(DestinationAddress destinationAddress,
            SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress,
            sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly one double word; the received payload is not checked for extra bytes.
            Tacho = dataArrayConsumer.GetDoubleWord();
        }
          
        public uint Tacho {get;}
        public override string ToString()
        {
            return $"{base.ToString()}, " + $"{"Tacho"}: {Tacho}";
        }
    }
}
