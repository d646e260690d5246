/*
 * Holds the reply to a scale-id change: an identifier word and a ScaleChangeResult byte. It uses
 * the same MessageType.SetScaleId as SetScaleIdMessage but is marked TelegramType.Response.
 * Decoding reads the word and then the byte. Encoding adds them in that same order, stores
 * DataBytes and ends with CreateMessage.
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
    public class SetScaleIdResponse : Message
    {
        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetScaleIdResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Response;
            // The as-cast keeps the list only when dataBytes is a List<byte>; any other sequence
            // gives null here.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            Id = parser.GetWord();
            // The cast does not check the byte; for example, a byte with no matching member still
            // becomes a ScaleChangeResult and prints as its number.
            Result = (ScaleChangeResult)parser.GetByte();
        }

        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetScaleIdResponse(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    ushort capacityKg,
                                    ScaleChangeResult result) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetScaleId);
            // Id takes the value passed in as capacityKg, and that value is the word written
            // first.
            Id = capacityKg;
            dataCreator.AddWord(Id);
            Result = result;
            // The result byte goes after the Id word, the order in which the parse constructor
            // reads them.
            dataCreator.AddByte((byte)Result);
            DataBytes = dataCreator.DataBytes;
            // CreateMessage is called only after DataBytes and TelegramType both hold their final
            // values.
            TelegramType = TelegramType.Response;
            //
            // Create message
            //
            CreateMessage();
        }

        public ushort Id { get; }

        public ScaleChangeResult Result { get; private set; }


        public override string ToString()
        {
            return $"{base.ToString()} Id: {Id}, Result: {Result}";
        }
    }
}
