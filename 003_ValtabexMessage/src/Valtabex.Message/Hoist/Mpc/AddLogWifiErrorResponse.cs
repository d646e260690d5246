/*
 * Builds and parses the MPC response to MPC_MESSAGE_ADD_LOG_WIFI_ERROR, whose only payload value
 * is the bool Accepted. One constructor encodes the flag with DataArrayCreator and then calls
 * CreateMessage. The other takes received bytes and reads the flag back with DataArrayConsumer.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.Mpc
{
    public class AddLogWifiErrorResponse : Message
    {
        public bool Accepted { get; }

        public AddLogWifiErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool Accepted) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_ADD_LOG_WIFI_ERROR, TelegramType);
            
            // The parsing constructor reads this value with a single GetBool, so any field added
            // here must be added there in the same order.
            dataArrayCreator.AddBool(Accepted);
            this.Accepted = Accepted;
            
            DataBytes = dataArrayCreator.DataBytes;
            
            CreateMessage();
        }
        
        public AddLogWifiErrorResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            
            DataBytes = dataBytes as List<byte>;
            
            DataArrayConsumer dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            
            // Unlike the building constructor, this path does not call CreateMessage.
            Accepted = dataArrayConsumer.GetBool();
        }

        public override string ToString()
        {
            return base.ToString() + ", " +
                    $"Accepted: {Accepted}";
        }
    }
}
