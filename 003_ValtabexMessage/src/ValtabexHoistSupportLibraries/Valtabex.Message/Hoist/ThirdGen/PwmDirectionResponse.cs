/*
 * Carries a one-byte PWM direction in a MESS_PWM_DIRECTION response telegram. One constructor
 * appends the byte to the data created for that type and calls CreateMessage. The other reads the
 * byte back from received bytes with DataArrayConsumer, in the order it was written.
 */
using System.Collections.Generic;
using Valtabex.Communication;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using Newtonsoft.Json;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class PwmDirectionResponse : Message
    {
        public PwmDirectionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte direction) : 
            base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_PWM_DIRECTION);

            // The byte is stored unchanged; this class checks no range of direction values.
            dataArrayCreator.AddByte(direction);
            Direction = direction;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        public PwmDirectionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : 
            base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            // Only a List<byte> is kept; any other sequence leaves DataBytes null before the
            // consumer reads it.
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            Direction = dataArrayConsumer.GetByte();
        }

        public byte Direction { get; private set; }

        public override string ToString() => $"{base.ToString()}, Direction: {Direction}";
    }
}
