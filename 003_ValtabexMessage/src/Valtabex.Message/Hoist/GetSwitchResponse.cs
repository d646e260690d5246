/*
 * Builds or parses the switch response telegram, whose payload carries a module id as a double
 * word followed by a one-byte address. The building constructor appends both to a MESS_SWITCH
 * payload and calls CreateMessage. The parsing constructor reads them back in that same order and
 * does not call it.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetSwitchResponse : Message
    {
        #region Constructors

        public GetSwitchResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, uint moduleId,
            byte address) : base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_SWITCH);

            dataArrayCreator.AddDoubleWord(moduleId);
            ModuleId = moduleId;

            dataArrayCreator.AddByte(address);
            Address = address;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetSwitchResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            // A List<byte> is used as given, any other sequence is copied into a new list, and
            // null stays null, so the consumer receives whichever of these results.
            DataBytes = dataBytes as List<byte> ?? (dataBytes == null ? null : new List<byte>(dataBytes));
            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // The double word is read before the byte, matching the write order in the building
            // constructor; swapping them would misread both values.
            ModuleId = dataArrayConsumer.GetDoubleWord();
            Address = dataArrayConsumer.GetByte();
        }

        #endregion

        #region Properties

        public uint ModuleId { get; private set; }

        public byte Address { get; private set; }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}, ModuleId: {ModuleId}, Address: {Address}";
        }

        #endregion
    }
}
