/*
 * Reads the Wi-Fi process state into a WiFiProcessStateProperty with one third-generation status
 * query, sent from the service PC address to the module's destination. It is read-only and uses
 * the Read override of ReadDevicePropertyHandler.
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
    public class WiFiProcessStatePropertyHandler : ReadDevicePropertyHandler<WiFiProcessStateProperty>
    {
        public WiFiProcessStatePropertyHandler(ModuleType module) : base(module)
        {
        }

        protected override void Read(IProductCommunicationHandler communicationHandler,
            WiFiProcessStateProperty property)
        {
            // The Gen3 status message is paired with GetWiFiStatusResponseGen3 in the Send call
            // below. 600 and 5 are passed unchanged.
            var getWiFiStatusMessage =
                new GetWiFiStatusMessageGen3(Module.GetDestination(), SourceAddress.Service_PC);
            var getWiFiStatusResponse =
                communicationHandler.Send(getWiFiStatusMessage, typeof(GetWiFiStatusResponseGen3),
                    600,
                    5) as GetWiFiStatusResponseGen3;

            // Copies five values from the reply onto the property: the last successful command,
            // current command, last error code, expected command and Wi-Fi module type.
            property.LastSuccessfulCommand = getWiFiStatusResponse.LastSuccessfulCommand;
            property.CurrentCommand = getWiFiStatusResponse.CurrentCommand;
            property.LastErrorCode = getWiFiStatusResponse.LastErrorCode;
            property.ExpectedCommand = getWiFiStatusResponse.ExpectedCommand;
            property.WiFiModuleType = getWiFiStatusResponse.WiFiModuleType;
        }
    }
}
