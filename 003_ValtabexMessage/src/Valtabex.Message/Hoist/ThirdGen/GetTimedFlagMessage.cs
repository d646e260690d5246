/*
 * Builds the request for one timed flag as a MESS_GET_TIMED_FLAG telegram whose payload is the
 * single flag number. The reply type is GetTimedFlagResponse, which echoes the flag together with
 * its value and elapsed seconds. The flag constructor stores Flag, writes it, then calls
 * CreateMessage, and the obsolete overload adds SourceAddress afterwards. The byte-list
 * constructor recovers Flag from a received payload by reading its first byte.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// This message is used to request the value of a timed flag.
    /// </summary>
    public class GetTimedFlagMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(GetTimedFlagResponse);

        /// <summary>
        /// The flag requested 
        /// </summary>
        public byte Flag { get; }

        /// <inheritdoc />
        [Obsolete(
            "This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public GetTimedFlagMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            byte flag) : this(destinationAddress, flag)
        {
            SourceAddress = sourceAddress;
        }

        /// <inheritdoc />
        public GetTimedFlagMessage(DestinationAddress destinationAddress, byte flag) : base(destinationAddress)
        {
            // MESS_GET_TIMED_FLAG
            var builder = new DataArrayCreator(MessageType.MESS_GET_TIMED_FLAG);
            // Flag is set before it is written, so the property and the encoded byte come from one
            // value; for example, flag 5 is sent as payload byte 5.
            Flag = flag;
            builder.AddByte(Flag);
            DataBytes = builder.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <inheritdoc />
        public GetTimedFlagMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;

            DataBytes = dataBytes as List<byte>;

            // The payload holds one byte, the flag number, matching what the flag constructor
            // writes.
            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Flag = dataConsumer.GetByte();
        }

        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}; {nameof(Flag)}: {Flag};";
        }
    }
}
