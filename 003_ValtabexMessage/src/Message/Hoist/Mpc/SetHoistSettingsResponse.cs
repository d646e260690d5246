/*
 * Represents the reply to SetHoistSettingsMessage, mirroring its five-field payload and its type
 * string. One constructor encodes the fields in order and calls CreateMessage. The other decodes
 * them from a received List<byte> in that same order.
 */
using System;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetHoistSettingsResponse : Message
    {
        public SetHoistSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort SwlKg, bool DualMotor, ProductType Type, ushort StandbyTimeS, bool Twin) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            // This shares its type string with SetHoistSettingsMessage, and only TelegramType, set
            // just above to MpcResponse, differs between the two.
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("0003F9", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddWord(SwlKg);
            this.SwlKg = SwlKg;
            dataArray.AddBool(DualMotor);
            this.DualMotor = DualMotor;
            dataArray.AddByte((byte)Type);
            this.Type = Type;
            dataArray.AddWord(StandbyTimeS);
            this.StandbyTimeS = StandbyTimeS;
            dataArray.AddBool(Twin);
            this.Twin = Twin;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetHoistSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            // The field order here is the wire layout: SwlKg, DualMotor, Type, StandbyTimeS, Twin.
            // Changing it in one constructor without the other, or without the request class,
            // breaks decoding.
            SwlKg = dataArray.GetWord();
            DualMotor = dataArray.GetBool();
            Type = (ProductType) dataArray.GetByte();
            StandbyTimeS = dataArray.GetWord();
            Twin = dataArray.GetBool();
        }

        public ushort SwlKg { get; }
        public bool DualMotor { get; }
        public ProductType Type { get; }
        public ushort StandbyTimeS { get; }
        public bool Twin { get; }

        /// <summary>
        /// This appends all five fields to the base text. For example, with SwlKg 500, DualMotor
        /// false, StandbyTimeS 60 and Twin true, the text continues ", SwlKg: 500, DualMotor:
        /// False, Type: …, StandbyTimeS: 60, Twin: True".
        /// </summary>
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
