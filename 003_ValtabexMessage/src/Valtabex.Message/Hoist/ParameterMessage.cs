/*
 * Represents a parameter telegram carrying five word values: the parameter, its current value, its
 * default and its minimum and maximum. The sending constructor writes them under
 * MessageType.Parameter and calls CreateMessage. The receiving constructor reads them back in the
 * same order. The values are carried as given; nothing here checks that Value lies between
 * MinValue and MaxValue.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class ParameterMessage : Message
    {
        public ParameterMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            ushort parameter,
            ushort value,
            ushort defaultValue,
            ushort minValue,
            ushort maxValue) : base(destinationAddress, sourceAddress)
        {
            DataArrayCreator creator = new DataArrayCreator(MessageType.Parameter);

            // The payload order is Parameter, Value, DefaultValue, MinValue, MaxValue; since all
            // five are words, a reordering would not change the payload length, and the swapped
            // values would be read back under the wrong names.
            creator.AddWord(parameter);
            Parameter = parameter;
            creator.AddWord(value);
            Value = value;
            creator.AddWord(defaultValue);
            DefaultValue = defaultValue;
            creator.AddWord(minValue);
            MinValue = minValue;
            creator.AddWord(maxValue);
            MaxValue = maxValue;

            DataBytes = creator.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }


        public ParameterMessage(DestinationAddress destinationAddress,
            SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            // Five word reads, taken in the order of the writes above, give the five properties.
            DataArrayConsumer consumer = new DataArrayConsumer(DataBytes);
            Parameter = consumer.GetWord();
            Value = consumer.GetWord();
            DefaultValue = consumer.GetWord();
            MinValue = consumer.GetWord();
            MaxValue = consumer.GetWord();
        }


        /// <summary>
        /// The parameter for the crane
        /// </summary>
        public ushort Parameter { get; private set; }


        /// <summary>
        /// The current value of the parameter
        /// </summary>
        public ushort Value { get; private set; }


        /// <summary>
        /// The factory default value
        /// </summary>
        public ushort DefaultValue { get; private set; }


        /// <summary>
        /// The minimum value
        /// </summary>
        public ushort MinValue { get; private set; }


        /// <summary>
        /// The maxiumum value
        /// </summary>
        public ushort MaxValue { get; private set; }


        public override string ToString()
        {
            // The fields are printed in the payload order.
            return $"{base.ToString()}, " +
                    $"Parameter: {Parameter}, " +
                    $"Value: {Value}, " +
                    $"DefaultValue: {DefaultValue}, " +
                    $"MinValue: {MinValue}, " +
                    $"MaxValue: {MaxValue}";
        }
    }
}
