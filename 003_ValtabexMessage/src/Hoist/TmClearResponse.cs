/*
 * Replies under MESSAGE_MESS_TM_CLEAR with one result byte. The building constructor stores and
 * appends the byte, then sends a Response telegram through CreateMessage. The parsing constructor
 * reads that single byte back with GetByte.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class TmClearResponse : Message
    {
        public byte Result { get; private set; }

        public TmClearResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte result)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESSAGE_MESS_TM_CLEAR);

            // Result is assigned before AddByte, so the property and the sent byte hold the same
            // value.
            Result = result;
            arrayCreator.AddByte(Result);

            DataBytes = arrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public TmClearResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var arrayConsumer = new DataArrayConsumer(DataBytes);

            // This is the only read, mirroring the single AddByte, and the byte is kept raw with
            // no range check.
            Result = arrayConsumer.GetByte();
        }

        public override string ToString()
        {
            return string.Format("{0}, Result: {1}", base.ToString(), Result);
        }
    }
}
