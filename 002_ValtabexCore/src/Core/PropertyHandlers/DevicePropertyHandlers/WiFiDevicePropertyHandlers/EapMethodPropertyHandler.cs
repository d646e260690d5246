/*
 * Binds the generic write-then-read handler to EapMethodProperty, whose value is an EapMethod, on
 * a module chosen by the caller.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.EapMethodHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using Valtabex.Message.Enums;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class EapMethodPropertyHandler : SimpleDevicePropertyHandler<EapMethod, EapMethodProperty>
    {
        /// <summary>
        /// All update logic lives in SimpleDevicePropertyHandler, which writes before it reads.
        /// </summary>
        public EapMethodPropertyHandler(IEapMethodHandler handler, ModuleType module) : base(handler, module)
        {
        }
    }
}
