/*
 * Builds the request for a module's absolute date and time as a MESS_GET_TIME telegram carrying no
 * request fields. Its request defaults are three attempts at 1000 ms, with GetTimeResponse as the
 * reply type. The main constructor fills DataBytes and TelegramType and then calls CreateMessage.
 * The obsolete overload reuses it and sets SourceAddress last, while the byte-list overload only
 * stores a received payload.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Used to read absolute date and time.
    /// </summary>
    public class GetTimeMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetTimeResponse);

        /// <inheritdoc />
        [Obsolete(
            "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : this(
            destinationAddress)
        {
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public GetTimeMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            // MESS_GET_TIME
            var builder = new DataArrayCreator(MessageType.MESS_GET_TIME);
            // The builder received nothing but the message type, so this payload holds no request
            // fields.
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public GetTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Kept only when the argument is a List<byte>; otherwise the as cast stores null.
            DataBytes = dataBytes as List<byte>;
        }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
