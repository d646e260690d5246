/*
 * Builds and parses the switch request, a telegram of type MESS_SWITCH with no fields of its own.
 * One constructor creates an outgoing request: it takes the payload from a DataArrayCreator seeded
 * only with the type, marks the telegram Normal and calls CreateMessage last. The other
 * constructor wraps bytes already received and does not call CreateMessage.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetSwitchMessage : Message
    {
        #region Constructors

        public GetSwitchMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SWITCH);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            // Called only after DataBytes and TelegramType are set, so it sees both values.
            CreateMessage();
        }

        public GetSwitchMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            // The as-cast keeps the bytes only when the caller passes a List<byte>; any other
            // sequence leaves DataBytes null.
            DataBytes = dataBytes as List<byte>;
        }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            // Adds nothing to the base text, since the request carries no fields.
            return string.Format("{0}", base.ToString());
        }

        #endregion
    }
}
