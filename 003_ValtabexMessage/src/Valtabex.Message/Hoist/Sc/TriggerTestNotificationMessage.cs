/*
 * Request to SC with no payload fields, so the message type SC_MESSAGE_TRIGGER_TEST_NOTIFICATION
 * alone carries the command. The building constructor creates a DataArrayCreator, adds nothing,
 * takes its DataBytes and calls CreateMessage. The parsing constructor only stores the received
 * bytes. The base gets 3 attempts, 1000 ms and TriggerTestNotificationResponse as the reply type.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Sc
{
    /// <summary>
    /// This message can be used to trigger the all siren activations and light changes connected to an SC notification
    /// 
    /// 
    /// </summary>
	public class TriggerTestNotificationMessage : RequestMessage
	{
      	    
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(TriggerTestNotificationResponse);

        public TriggerTestNotificationMessage(DestinationAddress destinationAddress) 
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // No Add calls follow, so DataBytes holds only what the creator produces for this
            // message and telegram type.
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_TRIGGER_TEST_NOTIFICATION, TelegramType);
            

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public TriggerTestNotificationMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // No DataArrayConsumer is built because there are no fields to read; a non-List<byte>
            // input leaves DataBytes null.
            this.DataBytes = dataBytes as List<byte>;
        }
    

        public override string ToString()
        {
            // The null-coalescing operator turns a null from the base into an empty string, so
            // this never returns null.
            return base.ToString() ?? "";
        }
	}
}
