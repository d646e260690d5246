namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    using System;
    using System.Collections.Generic;

    using Valtabex.Message.Enums;
    using Valtabex.Message.HoistParser;

    /// <summary> Class to send an AdjustTrainerTargetMessage to the hoist. </summary>
    public class AdjustTrainerTargetMessage : RequestMessage
    {
        /// <inheritdoc/>
        protected override int DefaultAttempts => 3;

        /// <inheritdoc/>
        protected override int DefaultTimeMs => 1000;

        /// <inheritdoc/>
        protected override Type DefaultResponse => typeof(AdjustTrainerTargetResponse);

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTrainerTargetMessage"/> class that uses
        /// the constructor for a normal adjust trainer target command.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="adjustment"> Requested trainer adjustment. </param>
        [Obsolete("This constructor is deprecated, please use the constructor without the source address parameter instead.")]
        public AdjustTrainerTargetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, TrainerAdjustment adjustment)
            : this(destinationAddress, adjustment)
        {
            this.SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTrainerTargetMessage"/> class that uses
        /// the constructor for a normal adjust trainer target command.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="adjustment"> Requested trainer adjustment. </param>
        public AdjustTrainerTargetMessage(DestinationAddress destinationAddress, TrainerAdjustment adjustment)
            : base(destinationAddress)
        {
            var arrayCreator = new DataArrayCreator(MessageType.MESS_ADJUST_TRAINER_TARGET);

            this.Adjustment = adjustment;
            arrayCreator.AddByte((byte)this.Adjustment);
            this.DataBytes = arrayCreator.DataBytes;

            this.TelegramType = TelegramType.Normal;
            this.CreateMessage();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTrainerTargetMessage"/> class that uses
        /// the constructor based dataArray.
        /// </summary>
        /// <param name="destinationAddress"> Destination address. </param>
        /// <param name="sourceAddress"> Source address. </param>
        /// <param name="dataBytes"> Data bytes. </param>
        public AdjustTrainerTargetMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                    : base(destinationAddress)
        {
            this.TelegramType = TelegramType.Normal;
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
