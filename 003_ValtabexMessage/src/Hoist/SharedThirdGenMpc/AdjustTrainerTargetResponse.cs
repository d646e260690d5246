namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class for the response to an AdjustTrainerTargetMessage. </summary>
    public class AdjustTrainerTargetResponse : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTrainerTargetResponse"/> class that uses
        /// the constructor for creating a response.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="adjustment"> Requested trainer adjustment. </param>
        public AdjustTrainerTargetResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, TrainerAdjustment adjustment)
            : base(destinationAddress, sourceAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_ADJUST_TRAINER_TARGET);

            this.Adjustment = adjustment;
            arrayCreator.AddByte((byte)this.Adjustment);
            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Response;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTrainerTargetResponse"/> class that uses
        /// the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public AdjustTrainerTargetResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.Response;
            this.DataBytes = dataBytes as List<byte>;

            var arrayConsumer = new DataArrayConsumer(this.DataBytes, TelegramType.Normal);
            this.Adjustment = (TrainerAdjustment)arrayConsumer.GetByte();
        }

        /// <summary>
        /// Gets the requested trainer adjustment.
        /// </summary>
        public TrainerAdjustment Adjustment { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"{base.ToString()}; {this.Adjustment}";
        }
    }
}
