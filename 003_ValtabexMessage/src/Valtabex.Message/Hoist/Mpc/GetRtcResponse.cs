/*
 * MPC get-RTC response carrying one 32-bit DateTimeSUnix value. The sending constructor encodes
 * that value as a double word and then builds the telegram. The receiving constructor decodes the
 * value from the received data bytes.
 */
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetRtcResponse : Message
    {
        public GetRtcResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, uint DateTimeSUnix)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            var dataArray = new Valtabex.Message.HoistParser.DataArrayCreator(Valtabex.Message.Enums.MessageType.MPC_MESSAGE_GET_RTC, TelegramType);
            dataArray.AddDoubleWord(DateTimeSUnix);
            this.DateTimeSUnix = DateTimeSUnix;
            DataBytes = dataArray.DataBytes;
            // DataBytes has to be set before CreateMessage, since the telegram is built from the
            // encoded value.
            CreateMessage();
        }

        public GetRtcResponse(Valtabex.Message.Enums.DestinationAddress destinationAddress, Valtabex.Message.Enums.SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = Valtabex.Message.Enums.TelegramType.MpcResponse;
            // The cast keeps only a List<byte>; any other sequence leaves DataBytes null before
            // the consumer reads from it.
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
