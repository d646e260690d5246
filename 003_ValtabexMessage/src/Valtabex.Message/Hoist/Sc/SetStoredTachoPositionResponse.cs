/*
 * Reply to the stored-tacho request, carrying one signed int, Tacho, under the same message type
 * but with ScResponse as telegram type. One constructor writes Tacho and calls CreateMessage, and
 * the other reads it from received bytes. Both constructors pass sourceAddress on to the base.
 */
using System.Collections.Generic;
using System.Linq;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Sc
{
    /// <summary>
    /// Response from SC, with a 32 bit stored tacho value
    /// </summary>
    /// <param name="Tacho">
    /// Stored tacho
    /// </param>
	public class SetStoredTachoPositionResponse : Message
	{
      	

        public SetStoredTachoPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, int Tacho)
                                            : base(destinationAddress, sourceAddress)
        {
            // ScResponse is set first because DataArrayCreator takes it along with the message
            // type shared with the request.
            TelegramType = TelegramType.ScResponse;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_TACHO_POSITION, TelegramType);
            
            dataarraycreatorobj.AddSignedDoubleWord(Tacho);
            this.Tacho = Tacho;

            // The payload is stored before CreateMessage is called, the same order as in the
            // request.
            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public SetStoredTachoPositionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.ScResponse;
            // Only a List<byte> survives the as-cast; any other sequence leaves DataBytes null for
            // the consumer.
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            // GetSignedDoubleWord mirrors the AddSignedDoubleWord call in the building
            // constructor, and it is the only field read.
            this.Tacho = dataarrayconsumerobj.GetSignedDoubleWord();
        }
    

        public int Tacho { get; }

        public override string ToString()
        {
            return base.ToString() + ", " +
		string.Format("Tacho: {0}", Tacho);
        }
	}
}
