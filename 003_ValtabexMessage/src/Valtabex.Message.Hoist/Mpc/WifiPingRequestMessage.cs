/*
 * Builds or parses the MPC Wi-Fi ping request, whose payload is a 4-byte IP address. The building
 * constructor checks the length, passes the message and telegram types to DataArrayCreator,
 * appends the IP bytes, stores the result in DataBytes and then calls CreateMessage. The parsing
 * constructor reads the same 4 bytes back with a DataArrayConsumer, which starts at index 3 for
 * MpcRequest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Valtabex.Message.Enums;
using Valtabex.Message.HoistParser;

namespace Valtabex.Message.Hoist.Mpc
{
    /// <summary>
    ///     Must be used towards the Host OS
    ///     Test if LAN network can be found
    ///     Destintation address is where the ping request is to be send
    /// </summary>
    public class WifiPingRequestMessage : RequestMessage
    {
        private const int IpMaxLength = 4;

        #region Class construction

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="destinationAddress">The SourceAddress is setup from the DestinaitonAddress of the command</param>
        public WifiPingRequestMessage(DestinationAddress destinationAddress, byte[] Ip) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_WIFI_PING_REQUEST, TelegramType);

            // The length is checked before any byte is appended, so an IP of 3 or 16 bytes throws
            // an ArgumentException and nothing is written.
            if (Ip.Length != IpMaxLength)
            {
                throw new ArgumentException("Ip has length of " + Ip.Length + ", the expected length is " +
                                            IpMaxLength);
            }

            foreach (var b in Ip)
            {
                dataArray.AddByte(b);
            }

            this.Ip = Ip;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public WifiPingRequestMessage(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress)
        {
            TelegramType = TelegramType.MpcRequest;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            // Reads exactly 4 bytes, or throws if the length byte leaves fewer than 4 after the
            // header.
            Ip = dataArrayConsumer.GetByteArray(IpMaxLength).ToArray();
        }

        #endregion

        #region Class properties

        /// <summary>
        /// These override the base class's defaults: 3 attempts, a time value of 1000, and
        /// WifiPingRequestResponse as the expected reply type, whose parser reads these same 4 Ip
        /// bytes plus a Replied flag.
        /// </summary>
        protected override int DefaultAttempts => 3;

        protected override int DefaultTimeMs => 1000;

        protected override Type DefaultResponse => typeof(WifiPingRequestResponse);

        [Description("4")]
        public byte[] Ip { get; }

        #endregion

        #region Class helper methods

        public override string ToString()
        {
            return base.ToString() + ", Ip: " + string.Join(", ", Ip);
        }

        #endregion
    }
}
