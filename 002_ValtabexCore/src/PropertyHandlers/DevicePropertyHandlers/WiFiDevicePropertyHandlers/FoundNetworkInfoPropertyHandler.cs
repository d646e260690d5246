/*
 * Fills a FoundNetworkInfoProperty from a single GetWiFiInfoMessage query, sent from the service
 * PC address to the module's destination. Only reading is supported, through the Read override
 * that ReadDevicePropertyHandler calls.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class FoundNetworkInfoPropertyHandler : ReadDevicePropertyHandler<FoundNetworkInfoProperty>
    {
        public FoundNetworkInfoPropertyHandler(ModuleType module) : base(module)
        {
        }

        protected override void Read(IProductCommunicationHandler communicationHandler, FoundNetworkInfoProperty property)
        {
            var getWiFiInfoMessage =
                new GetWiFiInfoMessage(Module.GetDestination(), SourceAddress.Service_PC);
            // 600 and 5 go to Send as they are, and the reply is cast to GetWiFiInfoResponse.
            var getWiFiInfoResponse = communicationHandler.Send(getWiFiInfoMessage, typeof(GetWiFiInfoResponse), 600, 5) as GetWiFiInfoResponse;
            // Copies five values from the reply onto the property: signal strength (RSSI),
            // security mode, band, channel and the access point MAC address.
            property.RssiValue = getWiFiInfoResponse.RssiValue;
            property.SecurityMode = getWiFiInfoResponse.SecurityMode;
            property.Band = getWiFiInfoResponse.Band;
            property.Channel = getWiFiInfoResponse.Channel;
            property.ApMacAddress = getWiFiInfoResponse.ApMacAddress;
        }
    }
}
