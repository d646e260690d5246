namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System;
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to request the avg lift week from the hoist. </summary>
    public class AverageWeekMessage : RequestMessage
    {
        /// <inheritdoc />
        protected override int DefaultAttempts => 3;

        /// <inheritdoc />
        protected override int DefaultTimeMs => 1000;

        /// <inheritdoc />
        protected override Type DefaultResponse => typeof(AverageWeekResponse);

        /// <summary>
        /// Initializes a new instance of the <see cref="AverageWeekMessage"/> class that uses the
        /// constructor for a normal request of the avg lift week.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public AverageWeekMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress)
            : this(destinationAddress)
        {
            this.SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AverageWeekMessage"/> class that uses the
        /// constructor for a normal request of the avg lift week.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        public AverageWeekMessage(DestinationAddress destinationAddress)
            : base(destinationAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_AVERAGE_WEEK);

            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AverageWeekMessage"/> class that uses the
        /// constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public AverageWeekMessage(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            this.TelegramType = TelegramType.Normal;
            this.DataBytes = dataBytes as List<byte>;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"{base.ToString()}";
        }
    }
}
