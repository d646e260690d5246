/*
 * Reply for MessageType.ShowParameters that carries no decoded fields of its own. The send
 * constructor takes the payload from a DataArrayCreator to which nothing is added, marks it a
 * response and calls CreateMessage. The parse constructor only stores the received bytes and reads
 * none of them. With no ToString override, the base Message text is all it shows.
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
    public class ShowParametersResponse : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        public ShowParametersResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.ShowParameters);
            // No fields are added, so DataBytes holds only what the creator builds for the bare
            // message type.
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
        public ShowParametersResponse(DestinationAddress destinationAddress, 
                            SourceAddress sourceAddress, 
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Response;
            // The bytes are kept but not read; the as-cast gives null when dataBytes is not a
            // List<byte>.
            DataBytes = dataBytes as List<byte>;
        }

    }
}
