/*
 * Builds and parses the request that sets a hoist's SwlKg, product type and standby time. The
 * building constructor writes a word, one byte for the ProductType and another word through a
 * DataArrayCreator, then calls CreateMessage. The parsing constructor reads the same three fields
 * in the same order. Replies are expected as SetHoistSettingsResponse.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class SetHoistSettingsMessage : RequestMessage
    {
        /// <summary>
        /// Default attempts
        /// </summary>
        protected override int DefaultAttempts => 3;

        /// <summary>
        /// Default time in milliseconds between attempts
        /// </summary>
        protected override int DefaultTimeMs => 1000;

        /// <summary>
        /// Default response
        /// </summary>
        protected override Type DefaultResponse => typeof(SetHoistSettingsResponse);
        public SetHoistSettingsMessage(DestinationAddress destinationAddress,
            UInt16 SwlKg, ProductType Type, UInt16 StandbyTimeS) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var creator = new DataArrayCreator(MessageType.SC_MESSAGE_SET_HOIST_SETTINGS, TelegramType);
            creator.AddWord(SwlKg);
            this.SwlKg = SwlKg;

            // The enum is cast to Byte, so only ProductType values that fit in one byte keep their
            // value on the way out.
            creator.AddByte((Byte)Type);
            this.Type = Type;

            creator.AddWord(StandbyTimeS);
            this.StandbyTimeS = StandbyTimeS;

            DataBytes = creator.DataBytes;
            CreateMessage();
        }

        public SetHoistSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<Byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // DataBytes is null when the input is not a List<Byte>.
            DataBytes = dataBytes as List<Byte>;
            var consumer = new DataArrayConsumer(DataBytes, TelegramType);

            SwlKg = consumer.GetWord();

            // Any byte is cast to ProductType, including values that match no named member,
            // because C# enum casts are not checked.
            Type = (ProductType)consumer.GetByte();

            StandbyTimeS = consumer.GetWord();
        }

        public UInt16 SwlKg { get; }

        public ProductType Type { get; }

        public UInt16 StandbyTimeS { get; }

        public override string ToString()
        {
            string stringMessage = base.ToString() + ", ";
            stringMessage += $"SwlKg: {SwlKg}, ";
            stringMessage += $"Type: {Type}, ";
            stringMessage += $"StandbyTimeS: {StandbyTimeS}";
            return stringMessage;
        }
    }
}
