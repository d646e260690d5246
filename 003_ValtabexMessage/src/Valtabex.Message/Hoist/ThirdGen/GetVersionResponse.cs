/*
 * Encodes and decodes the reply to GetVersionMessage, whose payload is a single word holding the
 * microcontroller software version. The value constructor writes it with AddWord and calls
 * CreateMessage. The byte-list constructor reads it with GetWord, so both sides must keep the same
 * width.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Shows the version in BCD notation.
    /// </summary>
    public class GetVersionResponse : Message
    {
        /// <inheritdoc />
        public GetVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort version)
            : base(destinationAddress, sourceAddress)
        {
            var builder = new DataArrayCreator(MessageType.MESS_GET_VERSION);
            // The version is kept as the raw ushort, and ToString prints it in decimal, so a value
            // of 0x0123 appears as 291.
            builder.AddWord(version); Version = version;
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }
        /// <inheritdoc />
        public GetVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Reads the first word of the payload; no other field follows it.
            Version = dataConsumer.GetWord();
        }

        /// <summary>
        /// Software version of the microcontroller.
        /// </summary>
        public ushort Version { get; private set; }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}" +
                $", {nameof(Version)}: {Version}";
        }
    }
}
