/*
 * Identifies one module at a fixed destination address during lift identification. If the module
 * can be reached, it queries a status telegram and hands the reported version to a subclass, which
 * decides what to add to the product. Bootloader versions and firmware versions go to separate
 * abstract methods. CommunicationException never leaves ApplyStep, and the product is returned
 * either unchanged or with whatever was added before the failure.
 */
using Valtabex.Core.Extensions;
using Valtabex.Core.Model;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.LiftIdentification
{
    public abstract class CheckModulePresenceAndFirmwareStep : Identification.IIdentificationStep
    {
        private DestinationAddress address;

        protected CheckModulePresenceAndFirmwareStep(DestinationAddress address)
        {
            this.address = address;
        }

        public IProduct ApplyStep(IProduct product, IProductCommunicationHandler communication)
        {
            if (!CanCommunicateWithModule(communication))
            {
                return product;
            }

            try
            {
                Message.Hoist.StatusTelegramMessage statusTelegram = new Message.Hoist.StatusTelegramMessage(
                    address,
                    SourceAddress.Service_PC);
                Message.Hoist.StatusTelegramMessage response = communication.
                    Send(statusTelegram, typeof(Message.Hoist.StatusTelegramMessage), 600, 5) as Message.Hoist.StatusTelegramMessage;
                // The Unknown device is ensured only after the status reply arrives and before the
                // subclass runs, so a failed query adds nothing, while a failure inside the
                // subclass keeps the device.
                AddDevice(ref product);

                if (response.Version.IsBootloader())
                {
                    AddBasedOnBootloaderVersion(response.Version, product);
                }
                else
                {
                    AddBasedOnFirmwareVersion(response.Version, product);
                }
            }
            catch (Core.Exceptions.CommunicationException)
            {
            }

            return product;
        }

        public abstract void AddBasedOnBootloaderVersion(int version, IProduct product);

        public abstract void AddBasedOnFirmwareVersion(int version, IProduct product);

        private bool CanCommunicateWithModule(IProductCommunicationHandler communication)
        {
            try
            {
                communication.SetupCommunicationToFirmware(address);
            }
            catch (Core.Exceptions.CommunicationException)
            {
                return false;
            }
            catch (Core.Exceptions.ModuleStateException e)
            {
                // A state exception counts as unreachable when it concerns another address, or
                // when it concerns this address and reports the module missing. A state exception
                // for this address with the module present falls through and returns true.
                if (e.Address != address)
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

        private void AddDevice(ref IProduct product)
        {
            if (product.HasDevice(Enums.DeviceType.Unknown))
            {
                return;
            }

            product.AddDevice(new Model.Device(Enums.DeviceType.Unknown));
        }
    }
}
