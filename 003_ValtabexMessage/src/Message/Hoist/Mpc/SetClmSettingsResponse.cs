/*
 * Represents a response telegram carrying a flag followed by a 32-bit value. It can be built from
 * values or parsed from received payload bytes. The value constructor writes both fields in order
 * through DataArrayCreator and finalizes with CreateMessage. The byte constructor reads them back
 * in the same order through DataArrayConsumer.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetClmSettingsResponse : Message
    {
        public SetClmSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Enabled, uint ExpirationDate) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The hex string is parsed to a ushort on every construction and passed to the creator
            // together with TelegramType, so TelegramType must be set first.
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("0003FF", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            dataArray.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetClmSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // Reads must follow the write order of the value constructor, flag then double word,
            // or the bytes land in the wrong fields.
            Enabled = dataArray.GetBool();
            ExpirationDate = dataArray.GetDoubleWord();
        }

        public bool Enabled { get; }
        public uint ExpirationDate { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"Enabled: {Enabled}, ";
            baseString += $"ExpirationDate: {ExpirationDate}";

            return baseString;
        }
    }
}
