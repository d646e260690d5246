/*
 * Reads and writes one IP-valued WiFi parameter, chosen by the request type and reply type given
 * to the constructor, so one class serves several settings. A read parses the address from the
 * reply's text, and a write sends the address as text with flag 0.
 */
using System.Linq;
using System.Net;
using System.Text;
using Valtabex.Core.Enums;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;
using MessageType = Valtabex.Message.Enums.MessageType;

namespace Valtabex.Core.Handlers.WiFiHandlers.WiFiParameterIpHandler
{
    public class WiFiParameterIpHandler : SimpleReadWriteHandler<ComparableIpAddress>
    {
        /// <summary>
        /// Data bytes before this index are skipped, so the address text starts at index 3, the
        /// same offset WiFiParameterStringHandler uses for string data.
        /// </summary>
        private const int AddressPosition = 3;

        private readonly MessageType requestType;
        private readonly System.Type replyType;

        public WiFiParameterIpHandler(MessageType requestType, System.Type replyType)
        {
            this.requestType = requestType;
            this.replyType = replyType;
        }

        public override ComparableIpAddress AttemptToRead(IProductCommunicationHandler communicationHandler, ModuleType moduleType)
        {
            Message.Hoist.Message message = new WiFiParameterIpMessage(moduleType, requestType);
            var response = communicationHandler.Send(message, replyType);

            string stringIp =
                Encoding.UTF8.GetString(response.DataBytes.Skip(AddressPosition).ToArray()).Trim('\0');
            return new ComparableIpAddress(IPAddress.Parse(stringIp));
        }

        public override void AttemptToWrite(IProductCommunicationHandler communicationHandler, ModuleType moduleType, ComparableIpAddress value)
        {
            Message.Hoist.Message message = new WiFiParameterIpMessage(moduleType, requestType, 0, value);
            communicationHandler.Send(message, typeof(Message.WiFi.WifiMessageResponse));
        }
    }
}
