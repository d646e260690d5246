/*
 * Represents the reply to a serial-setting request, and the reply carries no fields of its own.
 * The sending constructor builds a payload that holds only what the MessageType.SetSerial creator
 * produces and calls CreateMessage. The parsing constructor just keeps the received bytes.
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
    public class SetSerialResponse : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        public SetSerialResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetSerial);
            // No fields are added, so DataBytes is exactly what the creator holds for the message
            // type, and CreateMessage runs only after DataBytes and TelegramType are assigned.
            DataBytes = dataCreator.DataBytes;
            TelegramType = TelegramType.Response;
            //
            // Create message
            //
            CreateMessage();

        }


        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        public SetSerialResponse(DestinationAddress destinationAddress, 
                            SourceAddress sourceAddress, 
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Response;
            // Nothing is decoded here, and a dataBytes that is not a List<byte> leaves DataBytes
            // null through the as-cast.
            DataBytes = dataBytes as List<byte>;
        }

    }
}
