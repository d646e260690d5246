/*
 * Keeps a HostPortProperty and the module's host port in step through an IHostPortHandler. Each
 * update first writes the property's port to the module if that has not yet been done. It then
 * reads the module's port back into the property if that has not yet been done. Finally it reports
 * one completed step through PropertyUpdateEventHandler.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Enums;
using Valtabex.Core.Handlers.WiFiHandlers.HostPortHandler;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers.WiFiDevicePropertyHandlers
{
    public class HostPortPropertyHandler : DevicePropertyHandler<HostPortProperty>
    {
        private const int OneStep = 1;
        private IHostPortHandler handler;
        
        public HostPortPropertyHandler(IHostPortHandler handler, ModuleType module)
            : base(module)
        {
            this.handler = handler;
        }

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, HostPortProperty property)
        {
            // Writing before reading means the read below replaces HostPort with the value the
            // module reports after the write. The IsWritten and IsRead flags stop later calls from
            // repeating either step.
            if (!property.IsWritten)
            {
                handler.Write(communicationHandler, Module, property.HostPort);
                property.IsWritten = true;
            }
            if(!property.IsRead)
            {
                property.HostPort = handler.Read(communicationHandler, Module);
                property.IsRead = true;
            }
            // Raised on every call, even when both steps were skipped, with one step done out of
            // one.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }
    }
}
