/*
 * Models a parameter telegram made of five 16-bit words: parameter, value, default value, minimum
 * and maximum. The sending constructor appends them in that order to a MESS_PARAMETER payload,
 * copies them into properties, uses a normal telegram type and calls CreateMessage. The parsing
 * constructor reads the five words back in the same sequence.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class ParameterMessage : Message
    {
        /// <summary>
        /// Nothing here checks the value against the minimum and maximum, and every word is written
        /// exactly as given, so a value of 500 with a maximum of 100 is still sent.
        /// </summary>
        public ParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort parameter, ushort value, ushort defaultValue, ushort minValue, ushort maxValue)  
			: base(destinationAddress, sourceAddress)
        {
            var dac = new DataArrayCreator(MessageType.MESS_PARAMETER);
            dac.AddWord(parameter); Parameter = parameter;
            dac.AddWord(value); Value = value;
            dac.AddWord(defaultValue); DefaultValue = defaultValue;
            dac.AddWord(minValue); MinValue = minValue;
            dac.AddWord(maxValue); MaxValue = maxValue;
            DataBytes = dac.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }
        public ParameterMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The payload must be a List<byte>; otherwise the as-cast yields null before the
            // consumer reads from it.
            DataBytes = dataBytes as List<byte>;

            var dac = new DataArrayConsumer(DataBytes, TelegramType.Normal);
            Parameter = dac.GetWord();
            Value = dac.GetWord();
            DefaultValue = dac.GetWord();
            MinValue = dac.GetWord();
            MaxValue = dac.GetWord();
        }

        public ushort Parameter { get; private set; }

        public ushort Value { get; private set; }

        public ushort DefaultValue { get; private set; }

        public ushort MinValue { get; private set; }

        public ushort MaxValue { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, Parameter: {1}, Value: {2}, DefaultValue: {3}, MinValue: {4}, MaxValue: {5}", 
                base.ToString(), Parameter, Value, DefaultValue, MinValue, MaxValue);
        }
    }
}
