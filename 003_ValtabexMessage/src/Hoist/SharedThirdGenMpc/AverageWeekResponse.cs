namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send a get avg week response. </summary>
    public class AverageWeekResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AverageWeekResponse"/> class that uses the
        /// constructor for creating a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="avgLiftWeek"> The average lift week. </param>
        public AverageWeekResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort avgLiftWeek)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_AVERAGE_WEEK);

            arrayCreator.AddWord(avgLiftWeek);
            this.AvgLiftWeek = avgLiftWeek;

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AverageWeekResponse"/> class that uses the
        /// constructor for receiving a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public AverageWeekResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.AvgLiftWeek = arrayConsumer.GetWord();
        }

        /// <summary>
        /// Gets the new average lift week value.
        /// </summary>
        /// <value> The new average lift week value. </value>
        public ushort AvgLiftWeek { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}, AvgLiftWeek: {this.AvgLiftWeek}";
        }
    }
}
