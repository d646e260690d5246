/*
 * Builds a MESS_POSITION request that has no fields of its own, expecting a PositionResponse with
 * defaults of three attempts and 1000 ms. The building constructor hands only the type-tagged
 * DataArrayCreator output to CreateMessage. The parsing constructor stores the received bytes
 * without reading anything from them.
 */
using System;
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PositionMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(PositionResponse);

        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public PositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : 
            this(destinationAddress)
        {
            // Assigned after the chained constructor has already run CreateMessage.
            SourceAddress = sourceAddress;
        }

        public PositionMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // Nothing is added to the creator, so DataBytes holds only what the creator produces
            // for the message type itself.
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_POSITION);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;

            CreateMessage();
        }

        public PositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;
        }
    }
}
