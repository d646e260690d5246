/*
 * Builds and parses the reply to a version request: a Response telegram of type MESS_GET_VERSION
 * whose payload holds one unsigned 16-bit version number. The building constructor writes it with
 * AddWord and calls CreateMessage, and the parsing constructor reads it back with GetWord.
 */
using System.Collections.Generic;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist
{
    public class GetVersionResponse : Message
    {
        #region Constructors

        public GetVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, ushort version) :
            base(destinationAddress, sourceAddress)
        {
            var dataArrayCreator = new DataArrayCreator(MessageType.MESS_GET_VERSION);

            // A ushort matches the 16-bit word, so every version from 0 to 65535 can be sent.
            dataArrayCreator.AddWord(version);
            Version = version;

            DataBytes = dataArrayCreator.DataBytes;

            TelegramType = TelegramType.Response;
            CreateMessage();
        }

        public GetVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.Response;
            DataBytes = dataBytes as List<byte>;

            var dataArrayConsumer = new DataArrayConsumer(DataBytes);

            // GetWord pairs with the AddWord call above, and the two must change together.
            Version = dataArrayConsumer.GetWord();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter is private, so only the constructors assign the version.
        /// </summary>
        public ushort Version { get; private set; }

        #endregion

        #region Overrides of Object

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object. </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return $"{base.ToString()}, Version: {Version}";
        }

        #endregion
    }
}
