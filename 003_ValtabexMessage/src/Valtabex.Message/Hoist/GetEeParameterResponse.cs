/*
 * Carries a parameter reply of five unsigned 16-bit words: the parameter number, its current
 * value, its default, its minimum and its maximum. It uses MessageGetEeParam with a Response
 * telegram type. The building constructor writes the words in that order and calls CreateMessage,
 * and the parsing constructor reads five words back in the same order with DataArrayConsumer.
 * Neither constructor compares Value with MinValue or MaxValue, so any combination passes through
 * unchanged.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetEeParameterResponse : Message
    {
        public GetEeParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            ushort parameter, ushort value, ushort defaultValue, ushort minValue, ushort maxValue) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetEeParam);

            dataArrayCreator.AddWord(parameter);
            Parameter = parameter;

            dataArrayCreator.AddWord(value);
            Value = value;

            dataArrayCreator.AddWord(defaultValue);
            DefaultValue = defaultValue;

            dataArrayCreator.AddWord(minValue);
            MinValue = minValue;

            dataArrayCreator.AddWord(maxValue);
            MaxValue = maxValue;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetEeParameterResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // The reads follow the write order Parameter, Value, DefaultValue, MinValue, MaxValue.
            // For example, a payload built from (7, 50, 40, 0, 100) parses back to Parameter 7,
            // Value 50, DefaultValue 40, MinValue 0 and MaxValue 100.
            Parameter = dataArrayConsumer.GetWord();
            Value =  dataArrayConsumer.GetWord();
            DefaultValue = dataArrayConsumer.GetWord();
            MinValue = dataArrayConsumer.GetWord();
            MaxValue = dataArrayConsumer.GetWord();
        }

        public ushort Parameter { get; private set; }
        public ushort Value { get; private set; }
        public ushort DefaultValue { get; private set; }
        public ushort MinValue { get; private set; }
        public ushort MaxValue { get; private set; }

        public override string ToString()
        {
            // The text lists Value before Parameter, which differs from the byte order, so the
            // payload layout cannot be read from this string.
            return $"{base.ToString()}, Value: {Value}, Parameter: {Parameter}, DefaultValue: {DefaultValue}, MinValue: {MinValue}, MaxValue: {MaxValue}";
        }
    }
}
