/*
 * Holds the reply to a scale-capacity change: a capacity in kilograms and a ScaleChangeResult,
 * sent as a response telegram. The parse constructor reads the capacity word and then the result
 * byte from received bytes with DataArrayConsumer. The send constructor writes the same two fields
 * in the same order with DataArrayCreator, stores the payload in DataBytes and ends with
 * CreateMessage. The read order has to mirror the write order, or the two values would come out
 * swapped.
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
    public class SetScaleCapacityResponse : Message
    {
        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetScaleCapacityResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Response;
            // The as-cast keeps the caller's list only when dataBytes really is a List<byte>; any
            // other sequence leaves DataBytes null, and the parser is then built from that null.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            CapacityKg = parser.GetWord();
            // The byte is cast without a range check, so a value with no named ScaleChangeResult
            // member is kept as it is, and ToString prints its number instead of a name.
            Result = (ScaleChangeResult)parser.GetByte();
        }

        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetScaleCapacityResponse(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    ushort capacityKg,
                                    ScaleChangeResult result) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetScaleCapacity);
            CapacityKg = capacityKg;
            dataCreator.AddWord(CapacityKg);
            Result = result;
            // The result byte follows the capacity word, which is the order the parse constructor
            // reads them back.
            dataCreator.AddByte((byte)Result);
            DataBytes = dataCreator.DataBytes;
            // CreateMessage comes straight after this, so DataBytes and TelegramType already hold
            // their final values when it runs; the parse constructor never calls it.
            TelegramType = TelegramType.Response;
            //
            // Create message
            //
            CreateMessage();
        }

        public ushort CapacityKg { get; }

        public ScaleChangeResult Result { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()} Capacity: {CapacityKg}, Result: {Result}";
        }
    }
}
