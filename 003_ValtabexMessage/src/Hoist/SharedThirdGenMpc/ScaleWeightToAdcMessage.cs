/*
 * Defines a request that sends a single signed 32-bit weight value, expecting a
 * ScaleWeightToAdcResponse, with default settings of 3 attempts and 1000 ms. The destination-only
 * constructor appends WeightG after the message type and finalizes the telegram. The obsolete
 * overload delegates to it and then sets SourceAddress. The byte constructor reads WeightG back
 * from a received payload without calling CreateMessage.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class ScaleWeightToAdcMessage : RequestMessage
    {
        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(ScaleWeightToAdcResponse); } }

        public ScaleWeightToAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            // Reads the one signed double word that the building constructor writes, so both sides
            // must keep the same single-field layout.
            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            WeightG = data.GetSignedDoubleWord();
        }

        [Obsolete("This constructor is deprecated, please use the " +
             "constructor without the source address parameter instead.")]
        public ScaleWeightToAdcMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, int weightG)
            : this(destinationAddress, weightG)
        {
            SourceAddress = sourceAddress;
        }

        public ScaleWeightToAdcMessage(DestinationAddress destinationAddress, int weightG)
            : base(destinationAddress)
        {
            var dataArray = new DataArrayCreator(MessageType.MESS_SCALE_WEIGHT_TO_ADC);
            WeightG = weightG;
            // As an int, the weight covers the signed 32-bit range, so negative values such as
            // -250 are encoded as well.
            dataArray.AddSignedDoubleWord(WeightG);
            DataBytes = dataArray.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public int WeightG { get; private set; }
        
        public override string ToString()
        {
            return string.Format("{0} {1}", base.ToString(), WeightG);
        }
    }
}
