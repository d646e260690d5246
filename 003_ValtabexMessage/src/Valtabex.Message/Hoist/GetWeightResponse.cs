/*
 * Builds and parses the weight reply under MESS_RESERCED_A1 with TelegramType Response. The
 * payload holds four signed 32-bit readings, Weight, Weight81, Weight82 and WeightFilter, followed
 * by a Samples byte. The building constructor appends them in that order and calls CreateMessage.
 * The parsing constructor reads them back in the same order, so any change to the layout must be
 * made in both constructors.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetWeightResponse : Message
    {
        #region Constructors

        public GetWeightResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int weight,
            int weight81, int weight82, int weightFilter, byte samples) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_RESERCED_A1);

            // Signed double words keep negative readings, so a weight of -120 is sent and parsed
            // back as -120 rather than as a large unsigned number.
            dataArrayCreator.AddSignedDoubleWord(weight);
            Weight = weight;

            dataArrayCreator.AddSignedDoubleWord(weight81);
            Weight81 = weight81;

            dataArrayCreator.AddSignedDoubleWord(weight82);
            Weight82 = weight82;

            dataArrayCreator.AddSignedDoubleWord(weightFilter);
            WeightFilter = weightFilter;

            // Samples comes last and takes one byte, so counts above 255 cannot be sent.
            dataArrayCreator.AddByte(samples);
            Samples = samples;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetWeightResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            Weight = dataArrayConsumer.GetSignedDoubleWord();
            Weight81 = dataArrayConsumer.GetSignedDoubleWord();
            Weight82 = dataArrayConsumer.GetSignedDoubleWord();
            WeightFilter = dataArrayConsumer.GetSignedDoubleWord();
            // Samples is the final field, and reading it before the four readings would shift
            // every value.
            Samples = dataArrayConsumer.GetByte();
        }

        #endregion

        #region Properties

        /// <summary>
        /// These setters are private, so only the constructors fill the readings.
        /// </summary>
        public int Weight { get; private set; }

        public int Weight81 { get; private set; }

        public int Weight82 { get; private set; }

        public int WeightFilter { get; private set; }

        public byte Samples { get; private set; }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return
                $"{base.ToString()}, Weight: {Weight}, Weight81: {Weight81}, Weight82: {Weight82}, WeightFilter: {WeightFilter}, Samples: {Samples}";
        }

        #endregion
    }
}
