/*
 * Validates and holds a configuration password, then emits it as one WifiMessageConfigPassword
 * write request from Chpud to SgcMmi. The constructor is the only gate: it accepts a password of 1
 * to 23 characters, and it throws an ApplicationException tagged in its Data dictionary for one
 * that is longer or empty.
 */
namespace Valtabex.Message.WiFi
{

    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Enums;
    using Hoist;
    using Util;
    

    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetConfigPassword : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly string password;

        private const int MaxLength = 23;

        public WifiSetConfigPassword(string password)
        {
            this.password = Preconditions.CheckNotNull(password, "password");
            // The limit is MaxLength = 23, so a 24-character password throws with Data[0] = 2003.
            // The field is already set at this point, but a throwing constructor returns no
            // object.
            if (password.Length > MaxLength)
            {
                throw new ApplicationException() { Data = { { 0, 2003 } } };
            }
            // An empty string passes the null check, so this separate test throws for it with
            // Data[0] = 2004.
            if (password.Length == 0)
            {
                throw new ApplicationException() { Data = { { 0, 2004 } } };
            }
        }

        public string Password
        {
            get { return password; }
        }

        public override string ToString()
        {
            return "Password: " + Password;
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            var message = new List<Message>() { new WifiMessageConfigPassword(DestinationAddress.SgcMmi,
                SourceAddress.Chpud, MakeControlByte(ControlByte.Write), Password) };
            return message;
        }
    }
}
