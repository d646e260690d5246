using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    /// This event is logged when an end-to-end hiab operation is completed. The units for each variable stored in the log: 
    /// WeightG=[g], AbsDistanceMm=[mm], DurationMs=[ms], LogEntryType={0:Lift, 1:Verify, 2:Move}
    /// </summary>
    /// <param name="Accepted">
    /// Reply true when message is OK
    /// </param>
	public class AddLogLiftResponse : Message
	{
      	

        public AddLogLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Accepted)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_LIFT, TelegramType);
            
            dataarraycreatorobj.AddBool(Accepted);
            this.Accepted = Accepted;

            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public AddLogLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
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
