using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// This event is logged when an error (or warning) occurs in a HIAB module. An error condition is normally only 
    /// logged once but may re-occurr if the log file is deleted or the log buffer has been overwritten. 
    /// The Present flag indicates whether the error is trailing or leading.
    /// </summary>
    /// <param name="Notification">
    /// Notification code
    /// </param>
    /// <param name="Source">
    /// NotificationSource
    /// </param>
    /// <param name="Present">
    /// True when message is sent at the start of a notificaiton
    /// </param>
	public class AddLogErrorMessage : RequestMessage
	{
      	    
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(AddLogErrorResponse);

        public AddLogErrorMessage(DestinationAddress destinationAddress, NotificationPublic Notification, NotificationSource Source, bool Present) 
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_ERROR, TelegramType);
            
            dataarraycreatorobj.AddWord((ushort)Notification);
            this.Notification = Notification;

            dataarraycreatorobj.AddByte((byte)Source);
            this.Source = Source;

            dataarraycreatorobj.AddBool(Present);
            this.Present = Present;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public AddLogErrorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            this.Notification = (NotificationPublic)dataarrayconsumerobj.GetWord();
            this.Source = (NotificationSource)dataarrayconsumerobj.GetByte();
            this.Present = dataarrayconsumerobj.GetBool();
        }
    

        public NotificationPublic Notification { get; }

        public NotificationSource Source { get; }

        public bool Present { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		string.Format("Notification: {0}, ", Notification) +
		string.Format("Source: {0}, ", Source) +
		string.Format("Present: {0}", Present);
        }
	}
}
