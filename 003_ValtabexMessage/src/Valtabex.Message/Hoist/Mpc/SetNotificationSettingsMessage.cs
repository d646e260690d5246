/*
 * Builds or parses an MPC request that sets a buzzer level for notifications. The level is sent as
 * one byte holding the enum's numeric value and is read back the same way.
 * SetNotificationSettingsResponse is named as the expected reply.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetNotificationSettingsMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetNotificationSettingsResponse);

        public SetNotificationSettingsMessage(DestinationAddress destinationAddress, BuzzerLevel BuzzerLevel) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_NOTIFICATION_SETTINGS, TelegramType);

            // Because of the cast to byte, the enum value must fit in one byte to come back
            // unchanged.
            tempDataBytes.AddByte((byte)BuzzerLevel);          //BuzzerLevel
            this.BuzzerLevel = BuzzerLevel;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetNotificationSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            // Any received byte is cast without a check, so values outside the named levels come
            // through as plain numbers.
            BuzzerLevel = (BuzzerLevel)tempDataBytes.GetByte();
        }

        public BuzzerLevel BuzzerLevel { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"BuzzerLevel: {BuzzerLevel}"
                ;
        }
    }
}
