/*
 * Holds the MPC response for the lift-settings exchange, carrying a single normal speed. Its
 * payload layout matches SetLiftSettingsMessage: one word, written by DataArrayCreator when
 * building and read by DataArrayConsumer when parsing.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetLiftSettingsResponse : Message
    {
        public SetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort NormalSpeedMmPerS) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            var tempDataBytes = new DataArrayCreator(MessageType.MPC_MESSAGE_SET_LIFT_SETTINGS, TelegramType);

            tempDataBytes.AddWord(NormalSpeedMmPerS);          //NormalSpeedMmPerS
            this.NormalSpeedMmPerS = NormalSpeedMmPerS;

            this.DataBytes = tempDataBytes.DataBytes;
            // CreateMessage runs only after DataBytes is assigned, so the finished payload is in
            // place for it.
            this.CreateMessage();
        }

        public SetLiftSettingsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            this.TelegramType = TelegramType.MpcResponse;
            this.DataBytes = dataBytes as List<byte>;

            var tempDataBytes = new DataArrayConsumer(this.DataBytes, TelegramType);

            // The parsing path reads the word but does not call CreateMessage, and the received
            // bytes stay as DataBytes.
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
