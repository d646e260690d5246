/*
 * Builds and parses the reply to the hoist-settings request, using the same word, byte, word
 * layout for SwlKg, Type and StandbyTimeS under the ScResponse telegram type. The first
 * constructor encodes the given values and finishes with CreateMessage. The second decodes
 * received bytes with a DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetHoistSettingsResponse : Message
    {
        public SetHoistSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            UInt16 SwlKg, ProductType Type, UInt16 StandbyTimeS) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_HOIST_SETTINGS, TelegramType);
            // this. is required because the parameter shares the property's name.
            creator.AddWord(SwlKg);
            this.SwlKg = SwlKg;

            // Type is sent as one byte, so the parser reads it back with GetByte and casts it to
            // ProductType.
            creator.AddByte((Byte)Type);
            this.Type = Type;

            creator.AddWord(StandbyTimeS);
            this.StandbyTimeS = StandbyTimeS;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetHoistSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            SwlKg = consumer.GetWord();

            Type = (ProductType)consumer.GetByte();

            StandbyTimeS = consumer.GetWord();
        }

        public UInt16 SwlKg { get; }

        public ProductType Type { get; }

        public UInt16 StandbyTimeS { get; }

        public override string ToString()
        {
            // Type prints as its member name, or as a number when the byte matches no member.
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"SwlKg: {SwlKg}, ";
            stringMessage += $"Type: {Type}, ";
            stringMessage += $"StandbyTimeS: {StandbyTimeS}";
            return stringMessage;
        }
    }
}
