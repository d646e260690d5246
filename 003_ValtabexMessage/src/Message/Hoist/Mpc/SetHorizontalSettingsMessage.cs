/*
 * Builds or parses a request telegram with three settings in order: a byte, a boolean and another
 * byte. It names SetHorizontalSettingsResponse as the expected reply. Encoding appends the fields
 * through DataArrayCreator before CreateMessage, and decoding reads them back in the same order
 * with DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHorizontalSettingsMessage : RequestMessage
    {
        /// <summary>
        /// These are constants read by the RequestMessage base for this request: 3 attempts and
        /// 1000 ms.
        /// </summary>
        protected override int DefaultAttempts {
            get { return 3; }
            }
        protected override int DefaultTimeMs {
            get { return 1000; }
            }
        protected override Type DefaultResponse {
            get { return typeof(SetHorizontalSettingsResponse); }
            }

        public SetHorizontalSettingsMessage(DestinationAddress destinationAddress, byte SpeedPct, bool Enabled, byte NumberOfMotors) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("0003F7", System.Globalization.NumberStyles.HexNumber), TelegramType);

            // SpeedPct is sent as given, with no range check, so any value from 0 to 255 is
            // encoded.
            dataArray.AddByte(SpeedPct);
            this.SpeedPct = SpeedPct;
            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            dataArray.AddByte(NumberOfMotors);
            this.NumberOfMotors = NumberOfMotors;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHorizontalSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // Reads mirror the writes: byte, bool, byte. Swapping the two byte reads would still
            // parse without error but would give SpeedPct and NumberOfMotors each other's values.
            SpeedPct = dataArray.GetByte();
            Enabled = dataArray.GetBool();
            NumberOfMotors = dataArray.GetByte();
        }

        public byte SpeedPct { get; }
        public bool Enabled { get; }
        public byte NumberOfMotors { get; }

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
