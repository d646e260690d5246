/*
 * Decodes a received debug telegram: the only constructor marks it as a debug telegram, keeps the
 * raw data bytes and reads one string from them, which ToString appends to the base description.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.ThirdGen
{
    public class DebugStringMessage : Message
    {
        private const int MaxLength = 22;
        public DebugStringMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) 
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Debug;
            DataBytes = dataBytes as List<byte>;

            var consumer = new DataArrayConsumer(DataBytes, TelegramType.Response);

            // The string read is bounded by MaxLength (22), and the message holds no other fields.
            DebugMessage = consumer.GetString(MaxLength);
        }
       
        public string DebugMessage { get; private set; }
        
        public override string ToString()
        {
            return $"{base.ToString()}, DebugMessage: {DebugMessage}";
        }
    }
}
