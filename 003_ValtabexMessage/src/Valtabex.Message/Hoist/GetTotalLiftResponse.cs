/*
 * Builds and parses the reply that carries the total lift count as one unsigned 32-bit value,
 * under MESS_TOTAL_LIFT with TelegramType Response. The building constructor writes the count with
 * AddDoubleWord and calls CreateMessage, and the parsing constructor reads it back with
 * GetDoubleWord.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTotalLiftResponse : Message
    {
        #region Constructors

        public GetTotalLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            uint liftCount) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_TOTAL_LIFT);

            dataArrayCreator.AddDoubleWord(liftCount);
            LiftCount = liftCount;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetTotalLiftResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // Reads the same 32-bit field that the other constructor writes, so a count of 1500
            // built here parses back as 1500.
            LiftCount = dataArrayConsumer.GetDoubleWord();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter is private, so only the constructors assign the count.
        /// </summary>
        public uint LiftCount { get; private set; }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}, LiftCount: {LiftCount}";
        }

        #endregion
    }
}
