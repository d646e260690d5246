/*
 * Carries the Wi-Fi firmware version string in an MPC response, built from a caller's string for
 * sending or read from received payload bytes. Both paths use one layout: a single 20-character
 * string after the header for MPC_MESSAGE_GET_WIFI_FIRMWARE_VERSION. GetWifiFirmwareVersionMessage
 * names this type as its DefaultResponse.
 */
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;
using System;
using System.Collections.Generic;

namespace Valtabex.Message.Hoist.Mpc
{
    public class GetWifiFirmwareVersionResponse : Message
    {
        /// <summary>
        /// Exact character count for Version: it rejects wrong-length input when sending and sets
        /// the read length when parsing, which keeps the two sides in step.
        /// </summary>
        private const int VersionMaxLength = 20;

        #region Communication
        /// <summary>Initializes a new instance of the <see cref="GetWifiFirmwareVersionResponse"/> class for message creation</summary>
        public GetWifiFirmwareVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, string Version) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataArrayCreator dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_GET_WIFI_FIRMWARE_VERSION, TelegramType);
            #region Buffer length validation
            // A version such as "1.2.3" (5 characters) throws ArgumentException, and so does any
            // string that is not exactly 20 characters.
            if (Version.Length != VersionMaxLength)
            {
                throw new ArgumentException("Version has length of " + Version.Length + ", the expected length is " + VersionMaxLength);
            }
            #endregion
            dataArray.AddString(Version);
            this.Version = Version;

            DataBytes = dataArray.DataBytes;

            // Called last, once DataBytes holds the whole payload; the parsing constructor never
            // calls it.
            CreateMessage();
        }

        /// <summary>Initializes a new instance of the <see cref="GetWifiFirmwareVersionResponse"/> class for message parsing</summary>
        public GetWifiFirmwareVersionResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
            DataArrayConsumer dataArray = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly VersionMaxLength characters, mirroring the single AddString on the
            // creation side.
            Version = dataArray.GetString(VersionMaxLength);
        }
        #endregion

        #region properties

        public string Version { get; }

        #endregion

        #region Logging
        /// <summary>Implicitly converts the value of this instance to a <see cref="System.String" />.</summary>
        public override string ToString()
        {
            return base.ToString() + ", " + $"Version: {Version}";
        }
        #endregion
    }
}
