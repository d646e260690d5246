/*
 * Holds a customer ID of exactly six characters and sends it as one WifiMessageCustomerId write
 * request from Chpud to SgcMmi. Unlike the other messages in this namespace, its WriteMessage is
 * public, and the class also implements IWifiSingleMessage.
 */
namespace Valtabex.Message.WiFi
{

    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Valtabex.Message.Enums;
    using Hoist;
    using Util;

    [DataContract] 
    [System.Obsolete("This class is deprecated. Use Valtabex Core for accessing WiFi configuration.")]
    public class WifiSetCustomerId : WifiMessage, IWifiWriteMessage,  IWifiSingleMessage
    {

        [DataMember(IsRequired = true)]
        private readonly string customerId;

        public WifiSetCustomerId(string customerId)
        {
            this.customerId = Preconditions.CheckNotNull(customerId, "customerId");
            // This check reads the CustomerId property, which returns the field, so the assignment
            // above must come first. For example, a five- or seven-character ID fails here.
            Preconditions.CheckArgument(CustomerId.Length == 6, "customerId", "Customer ID is not 6 chars");
        }

        public string CustomerId
        {
            get { return customerId; }
        }

        public override string ToString()
        {
            return "CustomerId: " + CustomerId;
        }

        /// <summary>
        /// This method is public rather than an explicit interface implementation, so it can be
        /// called directly on a WifiSetCustomerId as well as through IWifiWriteMessage.
        /// </summary>
        public IEnumerable<Message> WriteMessage()
        {
            var message = new List<Message>()
            {
                new WifiMessageCustomerId(DestinationAddress.SgcMmi, SourceAddress.Chpud,
                    MakeControlByte(ControlByte.Write), CustomerId)
            };
            return message;
        }
    }
}
