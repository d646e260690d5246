/*
 * Builds or parses an MPC request that sets a normal lift speed, and names SetLiftSettingsResponse
 * as its paired reply. The first constructor writes the speed as a word into the payload and
 * builds the message. The second reads one word back from received bytes, so both sides keep one
 * field in one position.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetLiftSettingsMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give the RequestMessage base an attempt count of 3, a time of 1000 ms
        /// and the reply type paired with this request.
        /// </summary>
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetLiftSettingsResponse);

        public SetLiftSettingsMessage(DestinationAddress destinationAddress, ushort NormalSpeedMmPerS) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_LIFT_SETTINGS, TelegramType);

            tempDataBytes.AddWord(NormalSpeedMmPerS);          //NormalSpeedMmPerS
            this.NormalSpeedMmPerS = NormalSpeedMmPerS;

            this.DataBytes = tempDataBytes.DataBytes;
            this.CreateMessage();
        }

        public SetLiftSettingsMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            this.TelegramType = TelegramType.MpcRequest;
            // If dataBytes is not a List<byte>, the as cast gives null, and DataBytes and the
            // consumer get that null.
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            NormalSpeedMmPerS = tempDataBytes.GetWord();
        }

        public ushort NormalSpeedMmPerS { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
                $"NormalSpeedMmPerS: {NormalSpeedMmPerS}"
                ;
        }
    }
}
