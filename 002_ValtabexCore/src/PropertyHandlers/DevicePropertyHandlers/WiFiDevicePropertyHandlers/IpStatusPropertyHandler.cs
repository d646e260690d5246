/*
 * Reads the module's IP configuration into an IpStatusProperty with one GetIpStatusMessage, sent
 * from the service PC address to the module's destination. It only reads; nothing is written to
 * the module.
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
    public class IpStatusPropertyHandler : ReadDevicePropertyHandler<IpStatusProperty>
    {
        public IpStatusPropertyHandler(ModuleType module) : base(module)
        {
        }

        protected override void Read(IProductCommunicationHandler communicationHandler, IpStatusProperty property)
        {
            var getIpStatusMessage = new GetIpStatusMessage(Module.GetDestination(), SourceAddress.Service_PC);
            // 600 and 5 are forwarded to Send as they are, and the reply is cast to
            // GetIpStatusResponse.
            var getIpStatusResponse =
                communicationHandler.Send(getIpStatusMessage, typeof(GetIpStatusResponse),
                    600,
                    5) as GetIpStatusResponse;

            // Copies five addresses from the reply onto the property: hoist IP, host IP, subnet,
            // gateway and DNS.
            property.HoistIpAddress = getIpStatusResponse.HoistIpAddress;
            property.HostIpAddress = getIpStatusResponse.HostIpAddress;
            property.Subnet = getIpStatusResponse.Subnet;
            property.GatewayAddress = getIpStatusResponse.GatewayAddress;
            property.DnsAddress = getIpStatusResponse.DnsAddress;
        }
    }
}
