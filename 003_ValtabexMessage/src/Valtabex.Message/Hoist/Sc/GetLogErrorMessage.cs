/*
 * Builds the request for one error-log entry, carrying a 32-bit LogId and a GmProtocolGetLogMethod
 * sent as a byte. The building constructor writes both values and calls CreateMessage. The parsing
 * constructor reads them back in the same order from received bytes. It waits longer than the
 * other requests here, with DefaultTimeMs at 3000 instead of 1000, and it pairs with
 * GetLogErrorResponse.
 */
using GmProtocolGetLogMethod = Valtabex.Message.Enums.Sc.GmProtocolGetLogMethod;
using System;
using System.Collections.Generic;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;


namespace Valtabex.Message.Hoist.Sc
{
    [ResponseType(typeof(GetLogErrorResponse))]
    [MessageCode(MessageType.SC_MESSAGE_GET_LOG_ERROR)]
    public class GetLogErrorMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;
        protected override int DefaultTimeMs => 3000;
        protected override Type DefaultResponse => typeof(GetLogErrorResponse);
        /// <summary>
        /// LogId goes first as a double word, then Method as a byte. The parsing constructor relies
        /// on this order.
        /// </summary>
        public GetLogErrorMessage(DestinationAddress destinationAddress, uint LogId, GmProtocolGetLogMethod Method)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            var data =
                new DataArrayCreator(MessageType.SC_MESSAGE_GET_LOG_ERROR, TelegramType);

            data.AddDoubleWord(LogId);
            this.LogId = LogId;
            // The byte cast keeps only the low 8 bits of the method value.
            data.AddByte((byte)Method);
            this.Method = Method;

            DataBytes = data.DataBytes;

            CreateMessage();
        }
        /// <summary>
        /// Reads LogId and Method from a received request. Unlike the field-less requests, this one
        /// decodes its payload.
        /// </summary>
        public GetLogErrorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            DataBytes = dataBytes as List<byte>;

            var data = new DataArrayConsumer(DataBytes, TelegramType);

            LogId = data.GetDoubleWord();
            Method = (GmProtocolGetLogMethod)data.GetByte();
        }
        public uint LogId { get; }
        public GmProtocolGetLogMethod Method { get; }
        public override string ToString()
        {
            return $"{base.ToString()}" + ", " +
                $"LogId: {LogId}, " +
                $"Method: {Method}";
        }
    }
}
