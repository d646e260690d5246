/*
 * Reply to the add-log-error request, holding one Accepted flag. The sending constructor encodes
 * it as a single bool under SC_MESSAGE_ADD_LOG_ERROR with telegram type ScResponse and calls
 * CreateMessage. The receiving constructor reads the same bool back from the raw bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class AddLogErrorResponse : Message
    {
        public AddLogErrorResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            Boolean Accepted
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_ADD_LOG_ERROR, TelegramType);

            // The payload carries just this one bool, and the property is set from the same value.
            data.AddBool (Accepted); this.Accepted = Accepted;

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public AddLogErrorResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // The bytes must be a List<Byte>, otherwise the as cast gives null before the parser
            // sees them.
            DataBytes = dataBytes as List<Byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            Accepted = parser.GetBool();
        }

        public Boolean Accepted { get; }

        public override String ToString() 
            => base.ToString() + ", " +
               $"Accepted: {Accepted}";
    }
}
