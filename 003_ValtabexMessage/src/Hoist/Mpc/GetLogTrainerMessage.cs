/*
 * Builds or parses the MPC request that asks for a trainer log entry. The payload is LogId as a
 * double word and then Method as one byte, under message type code 0x3E89. The building
 * constructor also calls CreateMessage; the parsing constructor only reads the fields back. The
 * overrides at the end give the RequestMessage base 3 as DefaultAttempts, 3000 as DefaultTimeMs
 * and GetLogTrainerResponse as the expected response type.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetLogTrainerMessage : RequestMessage
    {
        public GetLogTrainerMessage (DestinationAddress destinationAddress, uint LogId, GmProtocolGetLogMethod Method) : base (destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dc = new DataArrayCreator ((MessageType) 0x3E89, TelegramType);
            dc.AddDoubleWord (LogId);
            this.LogId = LogId;
            // Method is narrowed to one byte, so an enum value above 255 loses its high bits.
            dc.AddByte ((byte) Method);
            this.Method = Method;

            base.DataBytes = dc.DataBytes;
            CreateMessage ();
        }

        public GetLogTrainerMessage (DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable <byte> dataBytes)
            : base (destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            base.DataBytes = dataBytes as List <byte>;

            // Reads LogId first and then Method, matching the write order above.
            DataArrayConsumer dc = new DataArrayConsumer (DataBytes, TelegramType);
            LogId = dc.GetDoubleWord ();
            Method = (GmProtocolGetLogMethod) dc.GetByte ();
        }

        public uint LogId
        {
            get;
        }
        
        public GmProtocolGetLogMethod Method
        {
            get;
        }

        public override string ToString () => base.ToString () + ", " +
            $"LogId: {LogId}, " +
            $"Method: {Method}";

        protected override int DefaultAttempts => 0x03;

        protected override int DefaultTimeMs => 3000;

        /// <summary>
        /// GetLogTrainerResponse is built with the same type code, 0x3E89, as this request.
        /// </summary>
        protected override System.Type DefaultResponse => typeof (GetLogTrainerResponse);
    }
}
