/*
 * Builds or parses a request telegram carrying five settings in a fixed order: a word, a boolean,
 * a ProductType byte, another word and a second boolean. The sending constructor appends each
 * field through DataArrayCreator and stores it in a read-only property before CreateMessage runs.
 * The parsing constructor reads the same five fields back with DataArrayConsumer. DefaultResponse
 * ties the request to SetHoistSettingsResponse, which uses the same layout and type string.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHoistSettingsMessage : RequestMessage
    {
        /// <summary>
        /// These are constants handed to the RequestMessage base: 3 attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts {
            get { return 3; }
            }
        protected override int DefaultTimeMs {
            get { return 1000; }
            }
        protected override Type DefaultResponse {
            get { return typeof(SetHoistSettingsResponse); }
            }

        public SetHoistSettingsMessage(DestinationAddress destinationAddress, ushort SwlKg, bool DualMotor, ProductType Type, ushort StandbyTimeS, bool Twin) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("0003F9", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddWord(SwlKg);
            this.SwlKg = SwlKg;
            dataArray.AddBool(DualMotor);
            this.DualMotor = DualMotor;
            // The enum is sent as one byte, so a value whose number does not fit in a byte would
            // not survive the cast unchanged.
            dataArray.AddByte((byte)Type);
            this.Type = Type;
            dataArray.AddWord(StandbyTimeS);
            this.StandbyTimeS = StandbyTimeS;
            dataArray.AddBool(Twin);
            this.Twin = Twin;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHoistSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            SwlKg = dataArray.GetWord();
            DualMotor = dataArray.GetBool();
            // Any byte can be cast to ProductType, even one that matches no named member, and
            // ToString then prints that value as a number.
            Type = (ProductType) dataArray.GetByte();
            StandbyTimeS = dataArray.GetWord();
            Twin = dataArray.GetBool();
        }

        public ushort SwlKg { get; }
        public bool DualMotor { get; }
        public ProductType Type { get; }
        public ushort StandbyTimeS { get; }
        public bool Twin { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"SwlKg: {SwlKg}, ";
            baseString += $"DualMotor: {DualMotor}, ";
            baseString += $"Type: {Type}, ";
            baseString += $"StandbyTimeS: {StandbyTimeS}, ";
            baseString += $"Twin: {Twin}";

            return baseString;
        }
    }
}
