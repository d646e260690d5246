/*
 * Builds and decodes the MPC request that sets scale settings, whose payload is one byte for
 * ScaleType followed by a double word for ExpirationDate. The first constructor encodes both
 * values with DataArrayCreator and then calls CreateMessage. The second decodes received bytes
 * with DataArrayConsumer in the same order. Both constructors fill the read-only properties that
 * ToString prints.
 */
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetScaleSettingsMessage : RequestMessage
    {
        /// <summary>
        /// Retry count, timeout in milliseconds and reply type given to RequestMessage; the reply
        /// class SetScaleSettingsResponse uses the same byte-then-double-word layout.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetScaleSettingsResponse);

        public SetScaleSettingsMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.ScaleType ScaleType, uint ExpirationDate)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_SCALE_SETTINGS, TelegramType);
            // The enum is cast to a single byte, and it is written before the double word; the
            // parsing constructor must read in this same order.
            dataArray.AddByte((byte)ScaleType);
            this.ScaleType = ScaleType;
            dataArray.AddDoubleWord(ExpirationDate);
            this.ExpirationDate = ExpirationDate;
            // CreateMessage runs only after DataBytes holds the complete payload.
            DataBytes = dataArray.DataBytes;
            CreateMessage();
        }

        public SetScaleSettingsMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly as the other constructor writes: first the byte, then the double word.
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
