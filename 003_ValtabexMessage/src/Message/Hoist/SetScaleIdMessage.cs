/*
 * Carries one 16-bit scale identifier in a normal (non-response) telegram for
 * MessageType.SetScaleId. The parse constructor reads that word from received bytes. The send
 * constructor writes it with DataArrayCreator, stores the payload in DataBytes, sets the telegram
 * type and calls CreateMessage last.
 */
using System.Collections.Generic;
using Valtabex.Communication.Helper;
using Valtabex.Communication.Interface;
using Valtabex.Communication.Interfaces;
using Valtabex.Message.Enums;
using Valtabex.Message.Helper;
using Valtabex.Message.Interface;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class SetScaleIdMessage : Message
    {
        /// <summary>
        /// Constructor for message to be parsed
        /// </summary>
        /// <param name="destinationAddress"></param>
        /// <param name="sourceAddress"></param>
        /// <param name="dataBytes"></param>
        public SetScaleIdMessage(DestinationAddress destinationAddress,
                            SourceAddress sourceAddress,
                            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType= TelegramType.Normal;
            // The as-cast yields null unless dataBytes is a List<byte>, and the parser below is
            // built from that value.
            DataBytes = dataBytes as List<byte>;
            //
            //Parse DataBytes
            //
            DataArrayConsumer parser = new DataArrayConsumer(DataBytes);
            // Only one word is read, and any bytes after it are left unread in DataBytes.
            Id = parser.GetWord();
        }


        /// <summary>
        /// Constructor for message to be sent
        /// </summary>
        public SetScaleIdMessage(DestinationAddress destinationAddress,
                                    SourceAddress sourceAddress,
                                    ushort scaleId) : base(destinationAddress, sourceAddress)
        {

            Id = scaleId;
            //
            // Set DataBytes
            //
            DataArrayCreator dataCreator = new DataArrayCreator(MessageType.SetScaleId);
            // The word written here is the only field, matching the single GetWord in the parse
            // constructor.
            dataCreator.AddWord(Id);
            DataBytes = dataCreator.DataBytes;
            // TelegramType is set before CreateMessage, which runs last, once the payload is
            // already in DataBytes.
            TelegramType = TelegramType.Normal;
            //
            // Create message
            //
            CreateMessage();
        }
        public ushort Id { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, Id: {Id}";
        }
    }
}
