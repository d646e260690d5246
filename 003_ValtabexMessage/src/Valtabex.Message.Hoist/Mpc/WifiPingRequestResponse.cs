/*
 * Builds or parses the MPC answer to a Wi-Fi ping: a 4-byte IP address followed by one flag saying
 * whether the ping was answered, 5 payload bytes in that order. The building constructor validates
 * the IP length, appends the IP and then the flag to a DataArrayCreator, stores the bytes in
 * DataBytes and calls CreateMessage. The parsing constructor reads the fields back in the same
 * order, starting at index 3 because the telegram type is MpcResponse.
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
    public class WifiPingRequestResponse : Message
    {
        private const int IpMaxLength = 4;

        #region Class construction

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="destinationAddress">The SourceAddress is setup from the DestinaitonAddress of the command</param>
        public WifiPingRequestResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress, byte[] Ip,
            bool Replied) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;
            var dataArray = new DataArrayCreator(MessageType.MPC_MESSAGE_WIFI_PING_REQUEST, TelegramType);

            // The IP length is checked before anything is appended, so a wrong-sized array throws
            // an ArgumentException before any byte is added.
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

            // The flag must come after the IP, because the parsing constructor reads Ip first and
            // then Replied; swapping the order would break round trips.
            dataArray.AddBool(Replied);
            this.Replied = Replied;

            DataBytes = dataArray.DataBytes;

            CreateMessage();
        }

        public WifiPingRequestResponse(DestinationAddress destinationAddress, SourceAddress sourceAddress,
            IEnumerable<byte> dataBytes) : base(destinationAddress, sourceAddress)
        {
            TelegramType = TelegramType.MpcResponse;

            DataBytes = dataBytes as List<byte>;
            var dataArrayConsumer = new DataArrayConsumer(DataBytes, TelegramType);
            Ip = dataArrayConsumer.GetByteArray(IpMaxLength).ToArray();
            // Any nonzero byte reads as true.
            Replied = dataArrayConsumer.GetBool();
        }

        #endregion

        #region Class properties

        [Description("4")]
        public byte[] Ip { get; }

        public bool Replied { get; }

        #endregion

        #region Class helper methods

        public override string ToString()
        {
            // Prints the IP as decimal bytes followed by the flag, for example "Ip: 10, 0, 0, 1,
            // Replied: True".
            return base.ToString() + ", Ip: " + string.Join(", ", Ip) + ", " + string.Format("Replied: {0}", Replied);
        }

        #endregion
    }
}
