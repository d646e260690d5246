/*
 * Joins the host URL property, a Uri value, to an IHostUrlHandler for one module.
 * SimpleDevicePropertyHandler does all the work.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.HostUrlHandler;
using Valtabex.Core.Model.Properties.DeviceProperties.WiFiDeviceProperties;
using System;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class HostUrlPropertyHandler : SimpleDevicePropertyHandler<Uri, HostUrlProperty>
    {
        public HostUrlPropertyHandler(IHostUrlHandler handler, ModuleType module)
            : base(handler, module)
        {
        }
    }
}
