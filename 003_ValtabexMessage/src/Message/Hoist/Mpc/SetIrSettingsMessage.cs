/*
 * Builds or parses a request telegram carrying a boolean followed by an IrChannel encoded as a
 * byte, and names SetIrSettingsResponse as the expected reply. The sending constructor encodes
 * both fields and calls CreateMessage. The parsing constructor decodes them from received bytes in
 * the same order.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetIrSettingsMessage : RequestMessage
    {
        /// <summary>
        /// These are fixed values for the RequestMessage base: 3 attempts and 1000 ms.
        /// </summary>
        protected override int DefaultAttempts {
            get { return 3; }
            }
        protected override int DefaultTimeMs {
            get { return 1000; }
            }
        protected override Type DefaultResponse {
            get { return typeof(SetIrSettingsResponse); }
            }

        public SetIrSettingsMessage(DestinationAddress destinationAddress, bool Enabled, IrChannel Channel) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator((MessageType)ushort.Parse("000403", System.Globalization.NumberStyles.HexNumber), TelegramType);

            dataArray.AddBool(Enabled);
            this.Enabled = Enabled;
            // The IrChannel value is narrowed to a byte for the payload.
            dataArray.AddByte((byte)Channel);
            this.Channel = Channel;

            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetIrSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            
            var dataArray = new DataArrayConsumer(DataBytes, TelegramType);

            Enabled = dataArray.GetBool();
            // The byte is cast back without validation, so an unknown channel number yields an
            // IrChannel value with no named member.
            Channel = (IrChannel) dataArray.GetByte();
        }

        public bool Enabled { get; }
        public IrChannel Channel { get; }

        public override string ToString()
        {
            var baseString = base.ToString();
            baseString += ", " + $"Enabled: {Enabled}, ";
            baseString += $"Channel: {Channel}";

            return baseString;
        }
    }
}
