/*
 * Represents the reply to a set-service request that carries two uint values, LastServiceDate and
 * NextServiceDate. The sending constructor appends them as double words, in that order, to a
 * payload tagged MessageType.SetService and then calls CreateMessage. The parsing constructor
 * reads two double words back in the same order, and both properties keep private setters that
 * only the constructors assign.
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
    public class SetServiceResponse : Message
    {
        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="lastServiceDate"></param>
        /// <param name="nextserviceDate"></param>
        public SetServiceResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            uint lastServiceDate,
                            uint nextserviceDate) : base(destinationAddress, sourceAddress)
        {
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetService);
            // The order of the two AddDoubleWord calls fixes the wire order that the parsing
            // constructor relies on, so changing one side means changing the other.
            dataCreator.AddDoubleWord(lastServiceDate);
            LastServiceDate = lastServiceDate;
            dataCreator.AddDoubleWord(nextserviceDate);
            NextServiceDate = nextserviceDate;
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
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetServiceResponse(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Response;
            // DataBytes is null unless the caller passes a List<byte>, and the parser below is
            // then built over that null.
            DataBytes = dataBytes as List<byte>;
            //
            // Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // The first double word is LastServiceDate and the second is NextServiceDate, matching
            // the writes above, so swapping either side would exchange the two values.
            LastServiceDate = parser.GetDoubleWord();
            NextServiceDate = parser.GetDoubleWord();
        }

        public uint LastServiceDate { get; private set; }

        public uint NextServiceDate { get; private set; }

    }
}
