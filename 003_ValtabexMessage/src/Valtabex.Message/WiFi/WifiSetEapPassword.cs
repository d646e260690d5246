/*
 * Validates an EAP password and turns it into one or two WiFi write messages addressed from Chpud
 * to SgcMmi. The constructor checks the password, and the explicit WriteMessage implementation
 * splits it into chunks.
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
    public class WifiSetEapPassword : WifiMessage, IWifiWriteMessage
    {
        [DataMember(IsRequired = true)]
        private readonly string password;

        private const int PasswordMaxLength = 32;

        /// <summary>
        /// Largest number of password characters one message carries, so the 32-character maximum
        /// always fits in two messages.
        /// </summary>
        private const int MessageMaxLength = 23;

        public WifiSetEapPassword(string password)
        {
            this.password = Preconditions.CheckNotNull(password, "password");
            // These throws stop construction, so a stored invalid password never escapes; the
            // error code goes in Data under key 0.
            if (password.Length > PasswordMaxLength)
            {
                throw new ApplicationException() { Data = { { 0, 2006 } } };
            }

            if (password.Length == 0)
            {
                throw new ApplicationException() { Data = { { 0, 2007 } } };
            }
        }

        public string Password
        {
            get { return password; }
        }

        /// <summary>
        /// Masks the secret so logging the message never prints it.
        /// </summary>
        public override string ToString()
        {
            return "Password: ********";
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            List<Message> message = new List<Message>();
            
            // For a 30-character password, this sends characters 0–22 with a plain Write byte,
            // then the remaining 7 with Write and Last.
            if (Password.Length > MessageMaxLength)
            {
                message.Add(new WifiMessageEapPassword(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, MessageMaxLength),
                    Password.Substring(0, MessageMaxLength)));
                message.Add(new WifiMessageEapPassword(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last, Password.Length - MessageMaxLength),
                    Password.Substring(MessageMaxLength, Password.Length - MessageMaxLength)));
            }
            else
            {
                // A password of 23 or fewer characters goes in a single message already marked
                // Last.
                message.Add(new WifiMessageEapPassword(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write, ControlByte.Last, Password.Length), Password));
            }

            return message;
        }
    }
}
