/*
 * Carries a hoist ID string of at most 24 characters as a response telegram. The sending
 * constructor rejects longer IDs, writes the string after the message type and calls
 * CreateMessage. The parsing constructor reads the string back and passes the same 24 as the
 * limit.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class GetHoistIdResponse : Message
    {
        /// <summary>
        /// One limit serves both directions: the send-side length check and the receive-side
        /// GetString call, so changing it changes both.
        /// </summary>
        private const int MaxLength = 24;
        public string HoistId { get; private set; }

        public GetHoistIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, string hoistId)
            : base(destinationAddress, sourceAddress)
        {
            // A 25-character ID throws ArgumentException reporting length 25 and max 24, and a
            // null ID fails on Length with NullReferenceException. Length counts UTF-16
            // characters, not encoded bytes.
            if (hoistId.Length > MaxLength)
            {
                throw new ArgumentException($"Hoist Id has length of {hoistId.Length}, the max length is {MaxLength}");
            }
            var da = new DataArrayCreator(MessageType.MESS_GET_HOIST_ID);
            da.AddString(hoistId);
            HoistId = hoistId;
            DataBytes = da.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetHoistIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;
            var dc = new DataArrayConsumer(DataBytes, TelegramType.Response);
            HoistId = dc.GetString(MaxLength);
        }

        public override string ToString()
        {
            return string.Format("{0}, HoistId: {1}", base.ToString(), HoistId);
        }
    }
}
