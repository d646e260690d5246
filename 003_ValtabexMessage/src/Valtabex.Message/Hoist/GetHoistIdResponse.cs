/*
 * Carries the hoist identifier as a string of at most 24 characters, under MessageGetHoistId with
 * a Response telegram type. Building rejects longer ids, encodes the string and calls
 * CreateMessage. Parsing reads the string back with GetString, passing it the same MaxLength.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist
{
    public class GetHoistIdResponse : Message
    {
        private const int MaxLength = 24;

        public GetHoistIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, string hoistId) : base(destinationAddress, sourceAddress)
        {
            // The limit is inclusive: a 24-character id passes, while a 25-character one throws
            // ArgumentException before any bytes are built. A null id fails earlier, at the Length
            // access.
            if (hoistId.Length > MaxLength)
            {
                throw new ArgumentException($"Hoist Id has length of {hoistId.Length}, the max length is {MaxLength}");
            }

            var dataArrayCreator = new DataArrayCreator(MessageType.MessageGetHoistId);

            dataArrayCreator.AddString(hoistId);
            HoistId = hoistId;

            DataBytes = dataArrayCreator.DataBytes;
            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetHoistIdResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            HoistId = dataArrayConsumer.GetString(MaxLength);
        }

        public string HoistId { get; private set; }

        public override string ToString()
        {
            return $"{base.ToString()}, HoistId: {HoistId}";
        }
    }
}
