/*
 * Holds a ProtectionMode choice and sends it in one WifiMessageProtection write request from Chpud
 * to SgcMmi, flagged with the Write control byte. The constructor stores any value without a range
 * check.
 */
namespace Valtabex.Message.WiFi
{

    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Enums;
    using Hoist;
    using Util;

    [DataContract]    
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetProtection : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly ProtectionMode protectionMode;

        public WifiSetProtection(ProtectionMode wifiProtection)
        {
            protectionMode = wifiProtection;
        }

        public ProtectionMode ProtectionMode
        {
            get { return protectionMode; }
        }

        public override string ToString()
        {
            // Enum.GetName gives the member name, and a value with no named member prints as the
            // bare label.
            return "ProtectionMode: " + System.Enum.GetName(ProtectionMode.GetType(), ProtectionMode);
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            var message = new List<Message>() { 
                new WifiMessageProtection(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), ProtectionMode)
                };
            return message;
        }
    }
}
