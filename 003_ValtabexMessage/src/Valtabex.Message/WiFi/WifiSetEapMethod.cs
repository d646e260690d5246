/*
 * Holds an EapMethod choice and emits it as one WifiMessageEap write request from Chpud to SgcMmi,
 * flagged with the Write control byte. The constructor accepts any EapMethod value without a range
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
    public class WifiSetEapMethod : WifiMessage, IWifiWriteMessage
    {

        [DataMember(IsRequired = true)]
        private readonly EapMethod eapMethod;

        public WifiSetEapMethod(EapMethod eapMethod)
        {
            this.eapMethod = eapMethod;
        }

        public EapMethod EapMethod
        {
            get { return eapMethod; }
        }

        public override string ToString()
        {
            // A value with no named member prints as the bare label, since Enum.GetName returns
            // null for it.
            return "EapMethod: " + System.Enum.GetName(EapMethod.GetType(), EapMethod);
        }

        IEnumerable<Message> IWifiWriteMessage.WriteMessage()
        {
            var message = new List<Message>() {
                new WifiMessageEap(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), EapMethod)
                };
            return message;
        }
    }
}
