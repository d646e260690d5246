/*
 * Represents the MPC response to a set-IR-settings request, holding an enabled flag and an IR
 * channel. One constructor encodes the two values into a payload through DataArrayCreator and
 * calls CreateMessage. The other decodes a received payload through DataArrayConsumer in the same
 * order, bool then byte.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetIrSettingsResponse : Message
    {
        public SetIrSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Enabled, IrChannel Channel) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            // TelegramType is set first because the creator is given it together with the message
            // type.
            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_IR_SETTINGS, TelegramType);

            tempDataBytes.AddBool(Enabled);          //Enabled
            this.Enabled = Enabled;

            tempDataBytes.AddByte((byte)Channel);          //Channel
            this.Channel = Channel;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetIrSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;
            // The as cast yields null when the argument is not a List<byte>, and that null is what
            // the consumer receives.
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            Enabled = tempDataBytes.GetBool();

            // The enum cast does not check the byte, so a value with no named member passes
            // through as a plain number.
            Channel = (IrChannel)tempDataBytes.GetByte();
        }

        public bool Enabled { get; }
        public IrChannel Channel { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"Enabled: {Enabled}, " +
                $"Channel: {Channel}"
                ;
        }
    }
}
