/*
 * Builds or parses an SC request that carries one signed int, Tacho, under
 * SC_MESSAGE_SET_STORED_TACHO_POSITION. The first constructor writes Tacho into DataBytes through
 * a DataArrayCreator and then calls CreateMessage. The second constructor keeps received bytes as
 * DataBytes and reads Tacho back with a DataArrayConsumer. The overrides give the base request 3
 * attempts, 1000 ms and SetStoredTachoPositionResponse as the type expected in reply.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.HoistParser;
using Valtabex.Message.Enums;

namespace Valtabex.Message.Hoist.Sc
{
    /// <summary>
    /// Command (Request) to SC, 
    /// where DataArray contains int32 value for storing of a new tacho position
    /// </summary>
    /// <param name="Tacho">
    /// Sets the stored tacho postion
    /// </param>
	public class SetStoredTachoPositionMessage : RequestMessage
	{
      	    
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(SetStoredTachoPositionResponse);

        public SetStoredTachoPositionMessage(DestinationAddress destinationAddress, int Tacho) 
                                            : base(destinationAddress)
        {
            // TelegramType must be set before the creator is built, because the creator takes it
            // together with the message type.
            TelegramType = TelegramType.ScRequest;
            DataArrayCreator dataarraycreatorobj = new DataArrayCreator(MessageType.SC_MESSAGE_SET_STORED_TACHO_POSITION, TelegramType);
            
            dataarraycreatorobj.AddSignedDoubleWord(Tacho);
            this.Tacho = Tacho;

            // DataBytes must hold the payload before CreateMessage runs, so this is the last step
            // of building.
            DataBytes = dataarraycreatorobj.DataBytes;
            CreateMessage();
        }
        public SetStoredTachoPositionMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
                                            : base(destinationAddress)
        {
            TelegramType = TelegramType.ScRequest;
            // The as-cast keeps the bytes only when the caller passes a List<byte>; any other
            // sequence leaves DataBytes null when it reaches the consumer.
            this.DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataarrayconsumerobj = new DataArrayConsumer(DataBytes, TelegramType);
            
            // This matches the single AddSignedDoubleWord call in the building constructor. If
            // fields are added, they must be read in the same order they are written.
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
