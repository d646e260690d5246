namespace Valtabex.Message.Hoist.Sc
{
    using System;
    using System.Collections.Generic;
    using Enums;
    using HoistParser;

    /// <summary>
    /// Sends RTC data to SC. SC will respond with a <see cref="SetRtcResponse" />. Use <see cref="Message.ExpectedResponse" />.SendAndAwaitResponse()
    /// </summary>
    public class SetRtcMessage : RequestMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetRtcMessage" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="DateTimeSUnix">Clock data for ETH adapter RTC, the number of seconds from 00:00:00 UTC, January 1, 1970</param>
        public SetRtcMessage(
            DestinationAddress destinationAddress,
            uint DateTimeSUnix)
            : base(destinationAddress)
        {
            // TelegramType is set before the creator, which is built with it.
            TelegramType = TelegramType.ScRequest;
                // The payload is keyed by SC_MESSAGE_SET_RTC with the request telegram type.
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_RTC, TelegramType);
             // The time is whole seconds since the Unix epoch, in one unsigned double word. 3600
             // is one hour after the epoch. The value is sent as given, and no clock is read here.
             dataArrayCreator.AddDoubleWord(DateTimeSUnix);
                this.DateTimeSUnix = DateTimeSUnix;
            // CreateMessage is called only after the single field is in DataBytes.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetRtcMessage" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 4. [byte* 0:3] Clock data for ETH adapter RTC, the number of seconds from 00:00:00 UTC, January 1, 1970</param>
        public SetRtcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // One double word, matching the single field written by the building constructor.
                DateTimeSUnix = dataArrayConsumer.GetDoubleWord();
        }

        /// <summary>
        /// [byte* 0:3] Clock data for ETH adapter RTC, the number of seconds from 00:00:00 UTC, January 1, 1970
        /// </summary>
        public uint DateTimeSUnix { get; }

        /// <summary>
        /// Returns the default number of send attempts. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Returns the expected default response time. Note that this may vary depending on programmed
        /// Valtabex Hoist Support part numbers.
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Returns an object of an expected response message. This value is used by default in <see cref="Message.ExpectedResponse" />,
        /// unless assigned externally.
        /// </summary>
        protected override Type DefaultResponse => typeof(SetRtcResponse);

        /// <summary>
        /// Returns a <see cref="T:System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // The time prints as its raw second count, not as a date.
            return base.ToString() + ", "
                + $"DateTimeSUnix: {DateTimeSUnix}";
        }
    }
}
