/*
 * Builds the request for the software version of a module's microcontroller as a MESS_GET_VERSION
 * telegram with no request fields. Its defaults are three attempts, 1000 ms and GetVersionResponse
 * as the reply type. The main constructor fills DataBytes and TelegramType before CreateMessage.
 * The obsolete overload sets SourceAddress after delegating, and the byte-list overload stores a
 * received payload as is.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Request the software version running in the microcontroller.
    /// </summary>
    public class GetVersionMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetVersionResponse);

        /// <inheritdoc />
        [Obsolete(
           "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetVersionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : this(
            destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public GetVersionMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // MESS_GET_VERSION
            var builder = new DataArrayCreator(MessageType.MESS_GET_VERSION);
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public GetVersionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Needs a List<byte>; the as cast gives null for other sequences.
            DataBytes = dataBytes as List<byte>;
        }
    }
}
