/*
 * Builds and parses a MESS_GET_TIMED_FLAG request whose only field is one flag byte. The building
 * constructor appends the flag after seeding the creator with the type and then calls
 * CreateMessage. The parsing constructor reads that single byte back with GetByte. Flag has only a
 * getter, so it is fixed once either constructor has run.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetTimedFlag : Message
    {
        #region Constructors

        public GetTimedFlag(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte flag) : base(
            destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_GET_TIMED_FLAG);

            // The property is assigned first and then written from, so the stored Flag and the
            // byte sent always match.
            Flag = flag;
            dataArrayCreator.AddByte(Flag);

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Normal;
            CreateMessage();
        }

        public GetTimedFlag(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Normal;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);
            // Only one byte is read; this class does not interpret any bytes that follow it.
            Flag = dataArrayConsumer.GetByte();
        }

        #endregion

        #region Properties

        public byte Flag { get; }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}; Flag: {Flag};";
        }

        #endregion
    }
}
