/*
 * Builds the MESS_STEP_FORWARD request, a Normal RequestMessage with no fields beyond the type
 * from DataArrayCreator. Its DefaultResponse is StepForwardResponse, with a DefaultAttempts of 3
 * and a DefaultTimeMs of 1000. The parsing constructor only stores the received bytes.
 */
namespace Valtabex.Message.Hoist.ThirdGen
{
    using Enums;
    using System;
    using System.Collections.Generic;
    using HoistParser;
    using static System.String;

    public class StepForwardMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }

        protected override int DefaultTimeMs { get { return 1000; } }

        protected override Type DefaultResponse { get { return typeof(StepForwardResponse); } }

        public StepForwardMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_STEP_FORWARD);
            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        /// <summary>
        /// The payload is kept as received without decoding, since the request carries no fields.
        /// </summary>
        public StepForwardMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
        }
    }
}
