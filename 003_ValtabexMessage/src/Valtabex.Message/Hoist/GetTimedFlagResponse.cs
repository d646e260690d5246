/*
 * Builds and parses the reply to a timed-flag request: a Response telegram of type
 * MESS_GET_TIMED_FLAG that holds a flag byte, a 32-bit Value and a 32-bit TimePassedS, in that
 * order. The parsing constructor reads the fields in the same order they are written, so any
 * change to the layout must be made in both constructors.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTimedFlagResponse : Message
    {
        #region Constructors

        /// <summary>
        /// Parameters arrive as value, timePassedS, flag, but the payload is written as flag,
        /// value, timePassedS. Callers must follow the parameter order, not the order on the wire.
        /// </summary>
        public GetTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint value,uint timePassedS, byte flag) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_GET_TIMED_FLAG);

            Flag = flag;
            dataArrayCreator.AddByte(Flag);

            Value = value;
            dataArrayCreator.AddDoubleWord(Value);

            TimePassedS = timePassedS;
            dataArrayCreator.AddDoubleWord(TimePassedS);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetTimedFlagResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            // The reads mirror the writes above, one byte and then two double words, so reordering
            // either side swaps the values.
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            Flag = dataArrayConsumer.GetByte();
            Value = dataArrayConsumer.GetDoubleWord();
            TimePassedS = dataArrayConsumer.GetDoubleWord();
        }

        #endregion

        #region Properties

        public byte Flag { get; }

        public uint Value { get; }

        public uint TimePassedS { get; }
        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}; Flag: {Flag}; Value: {Value}; Passed(s): {TimePassedS}s";
        }

        #endregion
    }
}
