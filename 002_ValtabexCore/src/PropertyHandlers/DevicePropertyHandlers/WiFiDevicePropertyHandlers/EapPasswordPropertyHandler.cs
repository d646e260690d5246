/*
 * Binds the string EAP password property to an IEapPasswordHandler for one module. It adds no
 * logic of its own: the handler and module go straight to the SimpleDevicePropertyHandler
 * constructor, which supplies all behaviour.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.Handlers.WiFiHandlers.EapPasswordHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class EapPasswordPropertyHandler : SimpleDevicePropertyHandler<string, EapPasswordProperty>
    {
        public EapPasswordPropertyHandler(IEapPasswordHandler handler, ModuleType module)
            : base(handler, module)
        {
        }
        
    }
}
