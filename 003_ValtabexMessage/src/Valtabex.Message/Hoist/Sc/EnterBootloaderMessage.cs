/*
 * Request for SC_MESSAGE_ENTER_BOOTLOADER with no payload fields, answered by
 * EnterBootloaderResponse. The sending constructor creates an empty field set, assigns DataBytes
 * and calls CreateMessage. The receiving constructor only stores the bytes and runs no parser,
 * because there are no fields to read.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class EnterBootloaderMessage : RequestMessage
    {
        /// <summary>
        /// These overrides give RequestMessage an attempt count of 3 and a time of 1000 ms for this
        /// request.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(EnterBootloaderResponse);

        public EnterBootloaderMessage
        (
            DestinationAddress destinationAddress
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_ENTER_BOOTLOADER, TelegramType);

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public EnterBootloaderMessage
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            // Needs a List<Byte>; the as cast returns null for any other sequence.
            DataBytes = dataBytes as List<Byte>;
        }

        public override String ToString() => base.ToString() ?? "";
    }
}
