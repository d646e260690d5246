/*
 * Carries a notification code and a Present flag as an SC request of type
 * SC_MESSAGE_ADD_LOG_ERROR. The first constructor encodes the fields through DataArrayCreator and
 * then builds the telegram with CreateMessage. The second constructor decodes received bytes with
 * DataArrayConsumer in the same order, word then bool, and does not call CreateMessage.
 */
using NotificationPublic = Valtabex.Message.Enums.Sc.NotificationPublic;
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.Enums.Sc;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class AddLogErrorMessage : RequestMessage
    {
        /// <summary>
        /// These three overrides give RequestMessage an attempt count of 3, a time of 1000 ms and
        /// AddLogErrorResponse as the reply type.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(AddLogErrorResponse);

        public AddLogErrorMessage
        (
            DestinationAddress destinationAddress, 
            NotificationPublic Notification, 
            Boolean Present
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_ADD_LOG_ERROR, TelegramType);

            // The enum is written as a 16-bit word, so its value must fit in 0–65535. Each field
            // is stored in its property on the same line that encodes it, which keeps the
            // properties and the payload in step.
            data.AddWord((UInt16) Notification); this.Notification = Notification;
            data.AddBool (Present              ); this.Present      = Present      ;

            DataBytes = data.DataBytes;
            // CreateMessage runs only after the payload is complete and assigned to DataBytes.
            CreateMessage();
        }

        public AddLogErrorMessage
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress)
        {
            TelegramType = Enums.TelegramType.ScRequest;
            // The as cast yields null unless the caller passes a List<Byte>, so received data must
            // arrive as that type.
            DataBytes = dataBytes as List<Byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);

            // The reads must follow the write order above; swapping them would misread both the
            // word and the bool.
            Notification = (NotificationPublic) parser.GetWord();
            Present      = parser.GetBool();
        }

        public NotificationPublic     Notification { get; }
        public Boolean                Present      { get; }

        public override String ToString() 
            => base.ToString() + ", " +
               $"Notification: {Notification}, " +
               $"Present: {Present}";
    }
}
