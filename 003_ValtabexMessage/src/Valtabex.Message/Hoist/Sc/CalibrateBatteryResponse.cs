/*
 * Reply to the battery calibration request, carrying one Result flag. The outgoing constructor
 * writes that bool under SC_MESSAGE_CALIBRATE_BATTERY as an ScResponse and builds the telegram.
 * The incoming constructor reads the bool back from the received bytes.
 */
using System;
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Sc
{
    public class CalibrateBatteryResponse : Message
    {
        public CalibrateBatteryResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            Boolean Result
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            var data = new DataArrayCreator(MessageType.SC_MESSAGE_CALIBRATE_BATTERY, TelegramType);

            // The property is set together with the encoded value, so Result matches the payload
            // that was sent.
            data.AddBool (Result); this.Result = Result;

            DataBytes = data.DataBytes;
            CreateMessage();
        }

        public CalibrateBatteryResponse
        (
            DestinationAddress destinationAddress, 
            SourceAddress sourceAddress, 
            IEnumerable<Byte> dataBytes
        ): base(destinationAddress, sourceAddress)
        {
            TelegramType = Enums.TelegramType.ScResponse;
            // Received data must be a List<Byte>; any other sequence becomes null through the as
            // cast.
            DataBytes = dataBytes as List<Byte>;
            var parser = new DataArrayConsumer(DataBytes, TelegramType);
            Result = parser.GetBool();
        }

        public Boolean Result { get; }

        public override String ToString() 
            => base.ToString() + ", " +
               $"Result: {Result}";
    }
}
