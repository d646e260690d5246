/*
 * Reply to the enter-bootloader request, carrying one Accepted flag. Sending writes the bool under
 * SC_MESSAGE_ENTER_BOOTLOADER as an ScResponse and calls CreateMessage. Receiving reads the flag
 * back through DataArrayConsumer.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class EnterBootloaderResponse : Message
    {
        public EnterBootloaderResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            Boolean Accepted
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_ENTER_BOOTLOADER, TelegramType);

            // Accepted is both encoded and stored here, so the property matches the payload that
            // was sent.
            data.AddBool (Accepted); this.Accepted = Accepted;

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public EnterBootloaderResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Received data must be a List<Byte> for the as cast to keep it.
            DataBytes = dataBytes as List<Byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            // The only read, matching the single bool written by the sending constructor.
            Accepted = parser.GetBool();
        }

        public Boolean Accepted { get; }

        public override String ToString() 
            => base.ToString() + ", " +
               $"Accepted: {Accepted}";
    }
}
