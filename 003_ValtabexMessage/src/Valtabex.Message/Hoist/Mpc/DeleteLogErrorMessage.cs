/*
 * Builds and parses the MPC request MPC_MESSAGE_DELETE_LOG_ERROR, whose payload is one unsigned
 * 32-bit Pin. The building constructor writes Pin with AddDoubleWord and calls CreateMessage, and
 * the parsing constructor reads it back with GetDoubleWord. The RequestMessage overrides give 3
 * attempts, 1000 for the time value and DeleteLogErrorResponse as the reply type.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    public class DeleteLogErrorMessage : RequestMessage
    {
        public uint Pin { get; }

        public DeleteLogErrorMessage(DestinationAddress destinationAddress, uint Pin) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_DELETE_LOG_ERROR, TelegramType);
            
            // Pin is a uint, so AddDoubleWord receives the full 0 to 4294967295 range with no
            // check here; GetDoubleWord in the parsing constructor must stay its counterpart.
            dataArrayCreator.AddDoubleWord(Pin);
            this.Pin = Pin;
            
            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public DeleteLogErrorMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;
            
            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            Pin = dataArrayConsumer.GetDoubleWord();
        }
        
        protected override int DefaultAttempts => 3;
    
        protected override int DefaultTimeMs => 1000;
    
        protected override System.Type DefaultResponse => typeof(DeleteLogErrorResponse);

        public override string ToString()
        {
            return base.ToString() + ", " +
                    $"Pin: {Pin}";
        }
    }
}
