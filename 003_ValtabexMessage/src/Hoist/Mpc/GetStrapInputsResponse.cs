/*
 * Carries the states of three strap switches as an MPC response, either built from bools for
 * sending or decoded from a received payload. The sending constructor appends the flags to a
 * DataArrayCreator tagged with MPC_MESSAGE_GET_STRAP_INPUTS and then calls CreateMessage. The
 * receiving constructor reads the flags back with a DataArrayConsumer in the same order, so the
 * two sequences must stay aligned.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetStrapInputsResponse : Message
    {
        public bool UpSwitch1State { get; }
        public bool UpSwitch2State { get; }
        public bool DownSwitch1State { get; }
        /// <summary>
        /// The parameters share the property names, so each store needs this.; without it the
        /// parameter would be assigned to itself and the property would stay false.
        /// </summary>
        public GetStrapInputsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, bool UpSwitch1State, bool UpSwitch2State, bool DownSwitch1State) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArrayCreator = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_STRAP_INPUTS, TelegramType);
            dataArrayCreator.AddBool(UpSwitch1State);
            this.UpSwitch1State = UpSwitch1State;
            dataArrayCreator.AddBool(UpSwitch2State);
            this.UpSwitch2State = UpSwitch2State;
            dataArrayCreator.AddBool(DownSwitch1State);
            this.DownSwitch1State = DownSwitch1State;
            DataBytes = dataArrayCreator.DataBytes;
			CreateMessage();
        }
        public GetStrapInputsResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            UpSwitch1State = dataArrayConsumer.GetBool();
            UpSwitch2State = dataArrayConsumer.GetBool();
            DownSwitch1State = dataArrayConsumer.GetBool();
        }
        
        public override string ToString()
        {
            // Appends each flag after the base text, for example ", UpSwitch1State: True,
            // UpSwitch2State: False, DownSwitch1State: False".
            return $"{base.ToString()}" + ", " + $"UpSwitch1State: {UpSwitch1State}, " + $"UpSwitch2State: {UpSwitch2State}, " + $"DownSwitch1State: {DownSwitch1State}";
        }
    }
}
