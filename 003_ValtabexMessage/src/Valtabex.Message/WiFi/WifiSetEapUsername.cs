/*
 * Validates an EAP username of 1 to 32 characters and sends it as one or two
 * WifiMessageEapUsername write requests from Chpud to SgcMmi. A single message carries at most 23
 * characters, so a longer name is split in two. Each message's control byte carries its chunk
 * length, and only the final message is flagged Last.
 */
namespace Valtabex.Message.WiFi
{

    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Valtabex.Message.Hoist;
    using Valtabex.Message.Util;

    [DataContract] 
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetEapUsername : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly string username;

        /// <summary>
        /// This is the limit on the whole username, checked in the constructor. A longer name
        /// throws with Data[0] = 2008, and an empty one throws with 2009.
        /// </summary>
        private const int UsernameMaxLength = 32;

        /// <summary>
        /// This is the most characters one message carries, and WriteMessage splits any username
        /// longer than this.
        /// </summary>
        private const int MessageMaxLength = 23;

        public WifiSetEapUsername(string username)
        {
            this.username = Preconditions.CheckNotNull(username, "username");
            if (username.Length > UsernameMaxLength)
            {
                throw new ApplicationException() { Data = { { 0, 2008 } } };
            }
            if (username.Length == 0)
            {
                throw new ApplicationException() { Data = { { 0, 2009 } } };
            }
        }

        public string Username
        {
            get { return username; }
        }

        public override string ToString()
        {
            return "Username: " + Username;
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> message = new List<Message>();
            // Example: a 30-character name yields characters 0 to 22 with length 23 and no Last
            // flag, then characters 23 to 29 with Last and length 7. Because the constructor caps
            // the name at 32 characters, the second chunk holds at most 9, so two messages always
            // suffice.
            if (Username.Length > MessageMaxLength)
            {
                message.Add(new WifiMessageEapUsername(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, MessageMaxLength),
                    Username.Substring(0, MessageMaxLength)));
                message.Add(new WifiMessageEapUsername(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last, Username.Length - MessageMaxLength),
                    Username.Substring(MessageMaxLength, Username.Length - MessageMaxLength)));
            }
            else
            {
                // A name of 1 to 23 characters fits in one message, flagged Last with the full
                // length.
                message.Add(new WifiMessageEapUsername(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last, Username.Length), username));
            }
            return message;
        }
    }
}
