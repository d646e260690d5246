/*
 * Holds the reply to a scale-position change: the ScalePosition byte followed by a
 * ScaleChangeResult byte, marked as a response telegram under MessageType.SetScalePosition. The
 * parse constructor reads the two bytes in that order. The send constructor writes them in the
 * same order and then calls CreateMessage, so the two paths stay byte-for-byte symmetric.
 */
using System.Collections.Generic;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetScalePositionResponse : Message
    {
        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetScalePositionResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Response;
            // The as-cast gives null for any dataBytes that is not a List<byte>.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // Position is read first; swapping this line with the next would swap the two values.
            Position = (ScalePosition)parser.GetByte();
            // The second byte is cast to ScaleChangeResult without a check, so undefined values
            // print as numbers.
            Result = (ScaleChangeResult)parser.GetByte();
        }

        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetScalePositionResponse(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    ScalePosition position,
                                    ScaleChangeResult result) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetScalePosition);
            Position = position;
            // Position is written before Result, mirroring the parse order.
            dataCreator.AddByte((byte)Position);
            Result = result;
            dataCreator.AddByte((byte)Result);
            DataBytes = dataCreator.DataBytes;
            // TelegramType and DataBytes are both final before CreateMessage runs.
            TelegramType = TelegramType.Response;
            //
            // Create message
            //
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
