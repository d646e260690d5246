/*
 * Builds a MESS_IDENTIFY request whose one payload byte is the token count. The reply type is
 * IdentifyResponse, and the request defaults are three attempts at 1000 ms. The token constructor
 * writes the count and calls CreateMessage, and the obsolete overload adds SourceAddress
 * afterwards. The byte-list constructor recovers TokenCount from the first payload byte.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Requests that the softstarter display shows a number of tokens.
    /// </summary>
    public class IdentifyMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(IdentifyResponse);

        /// <summary>
        /// Gets or sets the number of tokens being displayed on the display
        /// </summary>
        public byte TokenCount { get; private set; }

        /// <inheritdoc />
        [Obsolete(
            "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public IdentifyMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte tokenCount) 
            : this(destinationAddress, tokenCount)
        {
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public IdentifyMessage(DestinationAddress destinationAddress, byte tokenCount) : base(destinationAddress)
        {
            // MESS_IDENTIFY
            var builder = new DataArrayCreator(MessageType.MESS_IDENTIFY);
            // Written and stored together so the property matches the encoded byte; a count of 3
            // becomes payload byte 3, and as a byte the count ranges from 0 to 255.
            builder.AddByte(tokenCount); TokenCount = tokenCount;
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public IdentifyMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            // Requires a List<byte>; another sequence type makes DataBytes null before the
            // consumer reads it.
            DataBytes = dataBytes as List<byte>;

            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            TokenCount = dataConsumer.GetByte();
        }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(TokenCount)}: {TokenCount}";
        }
    }
}
