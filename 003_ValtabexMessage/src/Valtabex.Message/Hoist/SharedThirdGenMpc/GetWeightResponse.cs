/*
 * Holds a weight report: four signed double words (Weight, Weight81, Weight82, WeightFilter)
 * followed by a one-byte Samples count, all after the MESS_GET_WEIGHT type. The value constructor
 * appends each field and sets its property in turn, then finalizes with CreateMessage. The
 * byte-list constructor reads the fields back in the same order and sets TelegramType to Response.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetWeightResponse : Message
    {
        public GetWeightResponse(
            DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            int weight,
            int weight81,
            int weight82,
            int weightFilter,
            byte samples) : base(destinationAddress, sourceAddress)
        {
            var creator = new DataArrayCreator(MessageType.MESS_GET_WEIGHT);

            // Each property is set right after its value is appended, so the code order gives the
            // wire order; moving one Add call would change the layout the parsing constructor
            // expects.
            creator.AddSignedDoubleWord(weight);
            Weight = weight;

            creator.AddSignedDoubleWord(weight81);
            Weight81 = weight81;

            creator.AddSignedDoubleWord(weight82);
            Weight82 = weight82;

            creator.AddSignedDoubleWord(weightFilter);
            WeightFilter = weightFilter;

            creator.AddByte(samples);
            Samples = samples;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public GetWeightResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Normal);

            // Signed reads are used, so a negative value written by AddSignedDoubleWord, such as
            // -12, comes back as -12 and not as a large unsigned number.
            Weight = consumer.GetSignedDoubleWord();
            Weight81 = consumer.GetSignedDoubleWord();
            Weight82 = consumer.GetSignedDoubleWord();
            WeightFilter = consumer.GetSignedDoubleWord();
            // Samples is the last field and a single byte, so its range is 0 to 255.
            Samples = consumer.GetByte();
        }

        public int Weight { get; private set; }
        public int Weight81 { get; private set; }
        public int Weight82 { get; private set; }
        public int WeightFilter { get; private set; }
        public byte Samples { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Weight: {Weight}, " +
                   $"Weight81: {Weight81}, " +
                   $"Weight82: {Weight82}, " +
                   $"WeightFilter: {WeightFilter}, " +
                   $"Samples: {Samples}";
        }
    }
}
