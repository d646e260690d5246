/*
 * Carries a counter reply: the 16-bit Parameter that was asked for, followed by its 32-bit
 * CounterValue, under MessageGetEeCounter with a Response telegram type. Building writes the word,
 * then the double word, then calls CreateMessage. Parsing calls GetWord and then GetDoubleWord, in
 * that same order.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetEeCounterResponse : Message
    {
        public GetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter,
            uint counterValue) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetEeCounter);

            dataArrayCreator.AddWord(parameter);
            Parameter = parameter;

            // The parsing constructor reads this value with GetDoubleWord right after the
            // Parameter word, so both its width and its position have to stay in step with that
            // read.
            dataArrayCreator.AddDoubleWord(counterValue);
            CounterValue = counterValue;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetEeCounterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            Parameter = dataArrayConsumer.GetWord();
            CounterValue = dataArrayConsumer.GetDoubleWord();
        }

        public ushort Parameter { get; private set; }
        public uint CounterValue { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Parameter: {Parameter}, CounterValue: {CounterValue}";
        }
    }
}
