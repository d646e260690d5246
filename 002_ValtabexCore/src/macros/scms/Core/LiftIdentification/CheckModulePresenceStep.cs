/*
 * Checks whether one module type answers during identification, and records it on the product's
 * Unknown device only if it does. The module is added first and removed again when setting up
 * firmware communication fails, so the two handled exception types become a removal rather than an
 * error.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Model;
using Valtabex.Core.ProductCommunicationHandlers;

namespace Valtabex.Core.LiftIdentification
{
    public class CheckModulePresenceStep : Identification.IIdentificationStep
    {
        private readonly ModuleType module;

        public CheckModulePresenceStep(ModuleType module)
        {
            this.module = module;
        }

        public IProduct ApplyStep(IProduct product, IProductCommunicationHandler communication)
        {
            // AddDevice runs first so that GetDevice(DeviceType.Unknown) in AddModule and
            // RemoveModule finds a device.
            AddDevice(ref product);
            AddModule(ref product);

            if (!CanCommunicateWithModule(communication))
            {
                RemoveModule(ref product);
            }

            return product;
        }

        private void AddDevice(ref IProduct product)
        {
            if (product.HasDevice(DeviceType.Unknown))
            {
                return;
            }

            product.AddDevice(new Model.Device(DeviceType.Unknown));
        }

        private void AddModule(ref IProduct product)
        {
            product.GetDevice(DeviceType.Unknown).AddModule(new Module(module));
        }

        private void RemoveModule(ref IProduct product)
        {
            product.GetDevice(DeviceType.Unknown).RemoveModule(module);
        }

        private bool CanCommunicateWithModule(IProductCommunicationHandler communication)
        {
            try
            {
                communication.SetupCommunicationToFirmware(module);
            }
            catch (Core.Exceptions.CommunicationException)
            {
                return false;
            }
            catch (Core.Exceptions.ModuleStateException e)
            {
                // A state exception for this module's destination that does not report it missing
                // still counts as reachable; one for another address counts as unreachable.
                if (e.Address != module.GetDestination())
                {
                    return false;
                }

                if (e.ModuleMissing)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
