/*
 * Pairs the string EAP user name property with an IEapUserNameHandler for one module. All work is
 * left to SimpleDevicePropertyHandler.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.EapUserNameHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;


namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class EapUserNamePropertyHandler : SimpleDevicePropertyHandler<string, EapUserNameProperty>
    {
        public EapUserNamePropertyHandler(IEapUserNameHandler handler, ModuleType module) 
            : base(handler, module)
        {
        }
    }
}
