/*
 * Defines a request for a forward move, which expects a MoveForwardResponse and has default
 * settings of 3 attempts and 1000 ms. Outgoing messages are built by the destination-only
 * constructor, which encodes just the message type and then finalizes the telegram. The older
 * source-address overload delegates to it first and then overwrites SourceAddress. The byte
 * constructor keeps an already received payload as it is.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class MoveForwardMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(MoveForwardResponse); } }

        [Obsolete("This constructor is deprecated, please use the " +
                         "constructor without the source address parameter instead.")]
        public MoveForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        public MoveForwardMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_MOVE_FORWARD);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            // Called only after DataBytes and TelegramType are set, the same order every building
            // constructor in these files keeps.
            CreateMessage();
        }

        /// <summary>
        /// Wraps received bytes. It does not call CreateMessage, and it expects a List&lt;byte&gt;,
        /// because the as cast turns any other sequence into null.
        /// </summary>
        public MoveForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
