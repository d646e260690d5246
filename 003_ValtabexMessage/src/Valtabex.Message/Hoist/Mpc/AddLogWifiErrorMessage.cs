using System;
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// This message is used to communicate a Wifi status change from SC to MPC. SC will send a message on all changes.
    /// </summary>
    /// <param name="Status">
    /// Wifi status. 
    /// Notice that departure and arrival is normally 0x00 as this message is used before the SC is associated to an access point
    /// </param>
	public class AddLogWifiErrorMessage : RequestMessage
	{
      	    
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(AddLogWifiErrorResponse);

        public AddLogWifiErrorMessage(DestinationAddress destinationAddress, WirelessStatus Status) 
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_WIFI_ERROR, TelegramType);
            
            Status.AddClassBytes(dataarraycreatorobj);
            this.Status = Status;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public AddLogWifiErrorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            this.Status = new WirelessStatus(dataarrayconsumerobj);
        }
    

        public WirelessStatus Status { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		string.Format("Status: {0}", Status);
        }
	}
}
