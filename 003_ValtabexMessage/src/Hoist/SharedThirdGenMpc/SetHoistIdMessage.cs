/*
 * Defines a request that writes a hoist identifier string of at most 24 characters, expecting a
 * SetHoistIdResponse, with default settings of 3 attempts and 1000 ms. The building constructor
 * rejects longer strings before anything is encoded, appends the string after the message type and
 * finalizes the telegram. The byte constructor reads the string back using the same 24 limit. The
 * obsolete overload delegates and then sets SourceAddress.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.SharedThirdGenMpc
{
    public class SetHoistIdMessage : RequestMessage
    {
        /// <summary>
        /// This limit is shared by the length check when building and by GetString when parsing, so
        /// both sides use the same bound.
        /// </summary>
        const int MaxLength = 24;

        protected override int DefaultAttempts { get { return 3; } }
        protected override int DefaultTimeMs { get { return 1000; } }
        protected override Type DefaultResponse { get { return typeof(SetHoistIdResponse); } }

        [Obsolete("This constructor is deprecated, please use the " +
             "constructor without the source address parameter instead.")]
        public SetHoistIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, string serialNo)
            : this(destinationAddress, serialNo)
        {
            SourceAddress = sourceAddress;
        }

        public SetHoistIdMessage(DestinationAddress destinationAddress, string hoistId)
            : base(destinationAddress)
        {
            // The check counts characters: a 24-character identifier is accepted and a
            // 25-character one throws. A null identifier fails here when Length is read.
            if (hoistId.Length > MaxLength)
                throw new ArgumentException("Length of string is " + hoistId.Length + ", but max length is " + MaxLength);

            var dataArray = new DataArrayCreator(MessageType.MESS_SET_HOIST_ID);
            dataArray.AddString(hoistId);
            HoistId = hoistId;

            DataBytes = dataArray.DataBytes;
            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public SetHoistIdMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;
            var data = new DataArrayConsumer(DataBytes, TelegramType.Response);
            // The read is bounded by MaxLength, matching the limit enforced when the message is
            // built.
            HoistId = data.GetString(MaxLength);
        }

        public string HoistId { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}, HoistId: {1}", base.ToString(), HoistId);
        }
    }
}
