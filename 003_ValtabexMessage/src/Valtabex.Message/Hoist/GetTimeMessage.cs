/*
 * Builds and parses the time request, a telegram of type MESS_GET_TIME with no fields. It shares
 * that type with GetTimeResponse; the two differ only in TelegramType, which is Normal here and
 * Response there. The building constructor sets the payload and TelegramType before calling
 * CreateMessage, while the parsing constructor only stores the received bytes.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTimeMessage : Message
    {
        #region Constructors

        public GetTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_GET_TIME);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            // Runs last, so DataBytes and TelegramType are already in place.
            CreateMessage();
        }

        public GetTimeMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // There are no fields to read, so the received bytes are kept as they are.
            DataBytes = dataBytes as List<byte>;
        }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}";
        }

        #endregion
    }
}
