/*
 * Builds and decodes the MPC request that sets the real-time clock, carrying a single uint,
 * DateTimeSUnix, as one double word. The first constructor encodes the value with DataArrayCreator
 * and finishes with CreateMessage. The second reads the double word back from received bytes with
 * DataArrayConsumer. The request asks RequestMessage for up to three attempts of 1000 ms each and
 * expects a SetRtcResponse.
 */
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class SetRtcMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 1000;
        protected override Type DefaultResponse => typeof(SetRtcResponse);

        public SetRtcMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, uint DateTimeSUnix)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_SET_RTC, TelegramType);
            // The whole payload is this one double word; the parsing constructor reads exactly one
            // double word back.
            dataArray.AddDoubleWord(DateTimeSUnix);
            this.DateTimeSUnix = DateTimeSUnix;
            DataBytes = dataArray.DataBytes;
            // Called after DataBytes is set, so the message is built from the finished payload.
            CreateMessage();
        }

        public SetRtcMessage(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcRequest;
            DataBytes = dataBytes as List<byte>;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayConsumer(DataBytes, TelegramType);
            DateTimeSUnix = dataArray.GetDoubleWord();
        }

        public uint DateTimeSUnix { get; }

        public override string ToString() =>
            base.ToString() + ", " +
            $"DateTimeSUnix: {DateTimeSUnix}";
    }

}
