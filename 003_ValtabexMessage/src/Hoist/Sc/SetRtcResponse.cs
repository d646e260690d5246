namespace Valtabex.Message.Hoist.Sc
{
    using Enums;
    using HoistParser;
    using System.Collections.Generic;

    /// <summary>
    /// Response from SC, with the same data as the request message
    /// </summary>
    public class SetRtcResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetRtcResponse" /> class,
        /// used when construction the message
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="DateTimeSUnix">Clock data for ETH adapter RTC, the number of seconds from 00:00:00 UTC, January 1, 1970</param>
        public SetRtcResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            uint DateTimeSUnix)
            : base(destinationAddress, sourceAddress)
        {
            // TelegramType is set before the creator, which takes it. ScResponse with
            // SC_MESSAGE_SET_RTC separates this from the request.
            TelegramType = TelegramType.ScResponse;
                DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_RTC, TelegramType);
             // The same single double word as the request, in seconds since the Unix epoch.
             dataArrayCreator.AddDoubleWord(DateTimeSUnix);
                this.DateTimeSUnix = DateTimeSUnix;
            // CreateMessage runs only after DataBytes holds the field.
            DataBytes = dataArrayCreator.DataBytes;
            CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Valtabex.Message.Hoist.Sc.SetRtcResponse" /> class,
        /// used when parsing new messages
        /// </summary>
        /// <param name="destinationAddress">Address of the destination.</param>
        /// <param name="sourceAddress">Address of source.</param>
        /// <param name="dataBytes">Total element length is 4. [byte* 0:3] Clock data for ETH adapter RTC, the number of seconds from 00:00:00 UTC, January 1, 1970</param>
        public SetRtcResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The cast keeps the given list itself, not a copy.
            DataBytes = dataBytes as List<byte>;
                DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
                // One double word, read exactly as it was written.
                DateTimeSUnix = dataArrayConsumer.GetDoubleWord();
        }

        /// <summary>
        /// [byte* 0:3] Clock data for ETH adapter RTC, the number of seconds from 00:00:00 UTC, January 1, 1970
        /// </summary>
        public uint DateTimeSUnix { get; }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents this instance.</returns>
        public override string ToString()
        {
            // The time prints as raw seconds.
            return base.ToString() + ", "
               + $"DateTimeSUnix: {DateTimeSUnix}";
        }
    }
}
