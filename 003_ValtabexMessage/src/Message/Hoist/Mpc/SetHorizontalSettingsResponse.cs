/*
 * Represents the reply to SetHorizontalSettingsMessage, using the same three-field payload and
 * type string. The value constructor encodes the byte, boolean and byte in order and calls
 * CreateMessage. The byte constructor decodes them from a received List<byte>.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHorizontalSettingsResponse : Message
    {
        /// <summary>
        /// This carries the same three settings as the request, so its encoding order must stay
        /// identical to the request's.
        /// </summary>
        public SetHorizontalSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte SpeedPct, bool Enabled, byte NumberOfMotors) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("0003F7", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddByte(SpeedPct);
            this.SpeedPct = SpeedPct;
            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            dataArray.AddByte(NumberOfMotors);
            this.NumberOfMotors = NumberOfMotors;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHorizontalSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // The as cast needs dataBytes to be a List<byte>; otherwise DataBytes and the consumer
            // receive null.
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            SpeedPct = dataArray.GetByte();
            Enabled = dataArray.GetBool();
            NumberOfMotors = dataArray.GetByte();
        }

        public byte SpeedPct { get; }
        public bool Enabled { get; }
        public byte NumberOfMotors { get; }

        /// <summary>
        /// With SpeedPct 50, Enabled true and NumberOfMotors 2, the base text gets ", SpeedPct: 50,
        /// Enabled: True, NumberOfMotors: 2" appended.
        /// </summary>
        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"SpeedPct: {SpeedPct}, ";
            baseString += $"Enabled: {Enabled}, ";
            baseString += $"NumberOfMotors: {NumberOfMotors}";

            return baseString;
        }
    }
}
