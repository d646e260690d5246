/*
 * Builds and decodes the MPC response to a set-scale-settings request, echoing ScaleType as one
 * byte followed by ExpirationDate as a double word. It uses the same layout as
 * SetScaleSettingsMessage but the MpcResponse telegram type, and it passes both addresses to
 * Message. The building constructor encodes the fields and calls CreateMessage. The parsing
 * constructor reads them back in the same order.
 */
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetScaleSettingsResponse : Message
    {
        public SetScaleSettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, Valtabex.Message.Enums.ScaleType ScaleType, uint ExpirationDate)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_SCALE_SETTINGS, TelegramType);
            // The byte must come before the double word here and in the parsing constructor, or
            // the two fields are read from the wrong offsets.
            dataArray.AddByte((byte)ScaleType);
            this.ScaleType = ScaleType;
            dataArray.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;
            DataBytes = dataArray.DataBytes;
            // Runs last, once DataBytes holds both fields.
            CreateMessage();
        }

        public SetScaleSettingsResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // An unnamed byte value still becomes a ScaleType through the cast and is printed as a
            // number.
            ScaleType = (Valtabex.Message.Enums.ScaleType)dataArray.GetByte();
            ExpirationDate = dataArray.GetDoubleWord();
        }

        public Valtabex.Message.Enums.ScaleType ScaleType { get; }
        public uint ExpirationDate { get; }

        public override string ToString() =>
            base.ToString() + ", " +
            $"ScaleType: {ScaleType}, " +
            $"ExpirationDate: {ExpirationDate}";
    }

}
