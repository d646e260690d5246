using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.ThirdGen
{
    /// <summary>
    /// Message returns the requested flag value. For additional 
    /// information see flag information.
    /// </summary>
    public class GetTimedFlagResponse : Message
    {
        /// <inheritdoc />
        public GetTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint value, uint timePassedS, byte flag)
           : base(destinationAddress, sourceAddress)
        {
            // MESS_GET_TIMED_FLAG
            var builder = new DataArrayCreator(MessageType.MESS_GET_TIMED_FLAG);
            Flag = flag;
            builder.AddByte(Flag);
            Value = value;
            builder.AddDoubleWord(Value);
            TimePassedS = timePassedS;
            builder.AddDoubleWord(TimePassedS);

            DataBytes = builder.DataBytes;
            TelegramType = TelegramType.Response;

            CreateMessage();
        }

        /// <inheritdoc />
        public GetTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes)
            : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;

            DataBytes = dataBytes as List<byte>;

            var dataConsumer = new DataArrayConsumer(DataBytes, TelegramType.Response);
            Flag = dataConsumer.GetByte();
            Value = dataConsumer.GetDoubleWord();
            TimePassedS = dataConsumer.GetDoubleWord();
        }

        /// <summary>
        /// The flag that is responded to.
        /// </summary>
        public byte Flag { get; }

        /// <summary>
        /// The flag value.
        /// </summary>
        public uint Value { get; }

        /// <summary>
        /// The time that has passed since the last check flag request, in seconds.
        /// </summary>
        public uint TimePassedS { get; }
        
        /// <summary>
        /// Create custom string describing this message.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{base.ToString()}; {nameof(Flag)}: {Flag}; {nameof(Value)}: {Value}; Passed(s): {TimePassedS}s";
        }
    }
}
