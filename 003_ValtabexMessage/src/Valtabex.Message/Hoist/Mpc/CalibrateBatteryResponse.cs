/*
 * Builds and parses the MPC response to MPC_MESSAGE_CALIBRATE_BATTERY, which carries one bool,
 * Result. The encoding constructor writes it through DataArrayCreator and finishes with
 * CreateMessage. The decoding constructor reads it from received bytes through DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class CalibrateBatteryResponse : Message
    {
        public bool Result { get; }

        public CalibrateBatteryResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Result) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_CALIBRATE_BATTERY, TelegramType);
            
            // The value is written and stored before DataBytes is taken from the creator, so for a
            // built message the payload and the Result property always agree.
            dataArrayCreator.AddBool(Result);
            this.Result = Result;
            
            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public CalibrateBatteryResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            
            DataBytes = dataBytes as List<byte>;
            
            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            
            Result = dataArrayConsumer.GetBool();
        }

        public override string ToString()
        {
            return base.ToString() + ", " +
                    $"Result: {Result}";
        }
    }
}
