/*
 * Builds and decodes the MPC response to a set-notification-settings request; its payload is a
 * single byte holding BuzzerLevel. Unlike the request classes, it derives from Message and passes
 * both destination and source addresses to the base. The first constructor encodes the level with
 * DataArrayCreator and calls CreateMessage. The second reads the byte back with DataArrayConsumer.
 */
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetNotificationSettingsResponse : Message
    {
        public SetNotificationSettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Enums.BuzzerLevel BuzzerLevel)
            : base(destinationAddress, sourceAddress)
        {
            // Uses the MpcResponse telegram type with the same message type as the request, so
            // DataArrayCreator tags the payload as a reply.
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_NOTIFICATION_SETTINGS, TelegramType);
            // The enum is cast to one byte, the only field in this payload.
            dataArray.AddByte((byte)BuzzerLevel);
            this.BuzzerLevel = BuzzerLevel;
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetNotificationSettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // The byte read back is cast to BuzzerLevel without a range check, so ToString may
            // print a raw number for an unnamed value.
            BuzzerLevel = (Valtabex.Message.Enums.BuzzerLevel)dataArray.GetByte();
        }

        public Valtabex.Message.Enums.BuzzerLevel BuzzerLevel { get; }

        public override string ToString() =>
            base.ToString() + ", " +
            $"BuzzerLevel: {BuzzerLevel}";
    }

}
