/*
 * Binds the generic write-then-read handler to DnsModeProperty, whose value is a DnsMode, on a
 * module chosen by the caller.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.DnsModeHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class DnsModePropertyHandler : SimpleDevicePropertyHandler<DnsMode, DnsModeProperty>
    {
        /// <summary>
        /// All update logic lives in SimpleDevicePropertyHandler.
        /// </summary>
        public DnsModePropertyHandler(IDnsModeHandler handler, ModuleType module) : base(handler, module)
        {
        }
    }
}
