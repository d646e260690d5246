/*
 * Carries two uint values, LastServiceDate and ServiceDate, as the response to GetServiceMessage.
 * The sending constructor writes them as two double words in that order after the message type,
 * then calls CreateMessage. The parsing constructor reads them back in the same order, without
 * calling CreateMessage.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

using System.Collections.Generic;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetServiceResponse : Message
    {
        public uint LastServiceDate { get; private set; }
        public uint ServiceDate { get; private set; }

        public GetServiceResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, 
            uint lastServiceDate, uint serviceDate)
            : base(destinationAddress, sourceAddress)
        {
            var da = new DataArrayCreator(MessageType.MESS_GET_SERVICE);
            // Each value is added to the creator and copied into its property in step. Swapping
            // the two AddDoubleWord calls would swap the two values on the receiving side.
            da.AddDoubleWord(lastServiceDate);
            LastServiceDate = lastServiceDate;
            da.AddDoubleWord(serviceDate);
            ServiceDate = serviceDate;
            DataBytes = da.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetServiceResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // The first double word is taken as LastServiceDate and the second as ServiceDate,
            // matching the send order.
            LastServiceDate = dc.GetDoubleWord();
            ServiceDate = dc.GetDoubleWord();
        }

        public override string ToString()
        {
            return string.Format("{0}, LastServiceDate: {1}, ServiceDate: {2}", base.ToString(), LastServiceDate, ServiceDate);
        }
    }
}
