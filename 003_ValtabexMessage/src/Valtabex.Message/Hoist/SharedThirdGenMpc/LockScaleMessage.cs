/*
 * Builds the request telegram for MessageType.MESS_LOCK_SCALE to a destination. It either encodes
 * the telegram from the message type or keeps data bytes passed in, and names LockScaleResponse as
 * its default reply type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class LockScaleMessage : RequestMessage
    {
        /// <summary>
        /// Base defaults for this request are 3 for DefaultAttempts and 1000 for DefaultTimeMs.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(LockScaleResponse);

        public LockScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            // DataBytes ends up null unless the sequence is a List<byte>. No CreateMessage call is
            // made, unlike the building constructor.
            DataBytes = dataBytes as List<byte>;
        }

        [Obsolete("This constructor is deprecated, please use the constructor without the source address " +
                  "parameter instead.")]
        public LockScaleMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            // This runs after the chained constructor has already called CreateMessage.
            SourceAddress = sourceAddress;
        }

        public LockScaleMessage(DestinationAddress destinationAddress) : base(destinationAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_LOCK_SCALE);

            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;

            // CreateMessage comes last, after DataBytes and TelegramType are assigned.
            CreateMessage();
        }

        public override string ToString()
        {
            // Returns an empty string when the base text is null.
            return base.ToString() ?? "";
        }
    }
}
