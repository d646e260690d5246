/*
 * Request for SC_MESSAGE_DELETE_LOGS_ERROR that carries a 32-bit Pin. The sending constructor
 * writes the pin as a double word and calls CreateMessage; the receiving constructor reads one
 * double word back. Through the overrides, RequestMessage gets 3 attempts, 1000 ms and
 * DeleteLogsErrorResponse as the reply type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class DeleteLogsErrorMessage : RequestMessage
    {
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(DeleteLogsErrorResponse);

        public DeleteLogsErrorMessage
        (
            DestinationAddress destinationAddress, 
            UInt32 Pin
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_DELETE_LOGS_ERROR, TelegramType);

            // A double word covers the full UInt32 range, 0 to 4294967295, so any pin value is
            // sent without loss.
            data.AddDoubleWord (Pin); this.Pin = Pin;

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public DeleteLogsErrorMessage
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            // The as cast needs a List<Byte>; any other sequence turns into null.
            DataBytes = dataBytes as List<Byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);

            // Reads exactly the single double word written by the sending constructor.
            Pin = parser.GetDoubleWord();
        }

        public UInt32 Pin { get; }

        public override String ToString() 
            => base.ToString() + ", " +
               $"Pin: {Pin}";
    }
}
