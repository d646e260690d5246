/*
 * Empty reply to the test-notification request, using the same message type but sent as
 * ScResponse. The building constructor makes an empty payload and calls CreateMessage. The parsing
 * constructor keeps the received bytes without reading them.
 */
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
	public class TriggerTestNotificationResponse : Message
	{
      	

        public TriggerTestNotificationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // The creator gets the shared message type and ScResponse, but no fields are added to
            // it.
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_TRIGGER_TEST_NOTIFICATION, TelegramType);
            

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public TriggerTestNotificationResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // Nothing is read from the bytes; only a List<byte> is kept by the as-cast.
            this.DataBytes = dataBytes as List<byte>;
        }
    

        public override string ToString()
        {
            // The result falls back to an empty string when the base returns null.
            return base.ToString() ?? "";
        }
	}
}
