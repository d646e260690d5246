/*
 * Carries a hoist's settings reply as a message object that is either built from typed values for
 * sending or rebuilt from a received payload. The first constructor writes SwlKg as a word, Type
 * as a byte and StandbyTimeS as a word into a DataArrayCreator, keeps the same values in the
 * properties, and then calls CreateMessage. The second constructor hands the stored bytes to a
 * DataArrayConsumer and reads the three fields back in the same order. ToString appends the three
 * values to the base text.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{

    [ResponseTo(MessageType.SC_MESSAGE_GET_HOIST_SETTINGS)]
    [MessageCode(MessageType.SC_MESSAGE_GET_HOIST_SETTINGS)]
    public class GetHoistSettingsResponse : Message
    {
        public ushort SwlKg { get; }
        public ProductType Type { get; }
        public ushort StandbyTimeS { get; }
        /// <summary>
        /// The order of the Add calls is the payload layout, and the parsing constructor must read
        /// in exactly this order and width.
        /// </summary>
        public GetHoistSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort SwlKg, ProductType Type, ushort StandbyTimeS)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_HOIST_SETTINGS, TelegramType);

            data.AddWord(SwlKg);
            this.SwlKg = SwlKg;
            // The cast keeps only the low 8 bits, so if ProductType held a value above 255 (say
            // 300), 44 would be sent.
            data.AddByte((byte)Type);
            this.Type = Type;
            data.AddWord(StandbyTimeS);
            this.StandbyTimeS = StandbyTimeS;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        /// <summary>
        /// Decodes a received payload, and it does not call CreateMessage.
        /// </summary>
        public GetHoistSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            // Each Get call consumes the next field, so the order of these three reads must match
            // the Add order above.
            SwlKg = data.GetWord();
            Type = (ProductType)data.GetByte();
            StandbyTimeS = data.GetWord();
        }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"SwlKg: {SwlKg}, " +
                $"Type: {Type}, " +
                $"StandbyTimeS: {StandbyTimeS}";
        }
    }
}
