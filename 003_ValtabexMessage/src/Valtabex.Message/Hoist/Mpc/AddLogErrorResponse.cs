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
    /// <param name="Accepted">
    /// Reply true when message is OK
    /// </param>
	public class AddLogErrorResponse : Message
	{
      	

        public AddLogErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Accepted)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_ERROR, TelegramType);
            
            dataarraycreatorobj.AddBool(Accepted);
            this.Accepted = Accepted;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public AddLogErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            this.Accepted = dataarrayconsumerobj.GetBool();
        }
    

        public bool Accepted { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		string.Format("Accepted: {0}", Accepted);
        }
	}
}
