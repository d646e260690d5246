/*
 * Represents the reply to a set-position request, pairing the echoed ScalePosition with a
 * ScaleChangeResult, one byte each. Decoding reads position then result. Encoding writes them in
 * the same order, marks the telegram as Response and calls CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetScalePositionResponse : Message
    {
        public SetScalePositionResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Two bytes are read in a row: the first is Position and the second is Result. Both
            // enum casts accept any byte value without checking.
            Position = (ScalePosition)consumer.GetByte();
            Result = (ScaleChangeResult)consumer.GetByte();
        }

        public SetScalePositionResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ScalePosition position,
            ScaleChangeResult result)
            : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.MESS_SET_SCALE_POSITION);

            Position = position;

            creator.AddByte((byte)Position);

            Result = result;

            creator.AddByte((byte)Result);

            DataBytes = creator.DataBytes;

            // Assigned ahead of CreateMessage, in the same step order as the request's building
            // constructor.
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public ScaleChangeResult Result { get; private set; }

        public ScalePosition Position { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Position: {Position}, Result: {Result}";
        }
    }
}
