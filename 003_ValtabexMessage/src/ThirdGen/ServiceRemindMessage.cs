/*
 * Builds and parses a MESS_SERVICE_REMIND request whose data is one double-word day count, with
 * ServiceRemindResponse as the expected reply. The days constructor encodes the count and calls
 * CreateMessage. The byte constructor decodes the count from received data and does not call
 * CreateMessage.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ServiceRemindMessage : RequestMessage
    {
        /// <summary>
        /// These override the base request defaults with 3 attempts and 1000 ms, the same values
        /// every request in this group uses.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(ServiceRemindResponse);

        /// <summary>
        /// Builds the same telegram as the two-argument constructor, then assigns SourceAddress.
        /// </summary>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public ServiceRemindMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint days)
            : this(destinationAddress, days)
        {
            SourceAddress = sourceAddress;
        }

        public ServiceRemindMessage(DestinationAddress destinationAddress, uint days)
            : base(destinationAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_SERVICE_REMIND);
            creator.AddDoubleWord(days);
            Days = days;
            DataBytes = creator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public ServiceRemindMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            DataArrayConsumer consumer =
                new DataArrayConsumer(DataBytes, TelegramType.Response);
            // Days is the only data field, read as the same double word that the other constructor
            // writes.
            Days = consumer.GetDoubleWord();
        }

        public uint Days { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Days: {Days}";
        }
    }
}
