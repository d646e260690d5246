/*
 * Reads the product serial from LeaderMotorsafety1 and writes the property's value to every
 * motor-safety module the product has. A single Update call may do both steps: it reads while
 * unread, then writes while unwritten. Writing goes to the leader first. The LeaderMotorsafety1
 * write decides IsWritten and lets its exception propagate. Writes to LeaderMotorsafety2 and the
 * follower modules are best effort and swallow any exception. Each module write first switches
 * communication to that module's firmware.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.ProductSerialHandler;
using Valtabex.Message.Enums;
using System;

namespace Valtabex.Core.PropertyHandlers.ProductPropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of a product serial property on a product.
    /// </summary>
    public class ProductSerialPropertyHandler : IProductPropertyHandler
    {
        #region Constructors

        public ProductSerialPropertyHandler(IProductSerialHandler handler)
        {
            this.handler = handler;
        }

        #endregion

        #region Fields

        private const int OneStep = 1;

        private IProductSerialHandler handler;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Public Methods

        public void Update(IProductCommunicationHandler communicationHandler, IProduct product, IProperty property)
        {
            if (!(property is ProductSerialProperty productSerialProperty))
            {
                return;
            }
            
            if (!productSerialProperty.IsRead)
            {
                Read(communicationHandler, productSerialProperty);
            }

            // Checked after the read, so a fresh property can be read and written in the same
            // call.
            if (!productSerialProperty.IsWritten)
            {
                Write(communicationHandler, product, productSerialProperty);
            }

            // Reached only when neither the read nor the master write threw.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        #endregion

        #region Private Methods

        private void Write(IProductCommunicationHandler communicationHandler, IProduct product, ProductSerialProperty property)
        {
            // The master goes first. If its write throws, WriteToOther never runs, so other
            // modules do not receive a serial the master failed to take.
            WriteToMaster(communicationHandler, property);
            // The same Value string is sent to every other module that exists.
            WriteToOther(communicationHandler, product, property.Value);
        }

        private void WriteToMaster(IProductCommunicationHandler communicationHandler, ProductSerialProperty property)
        {
            try
            {
                WriteToModule(communicationHandler, property.Value, Enums.ModuleType.LeaderMotorsafety1);
                // Set only when the master write returns. Failures on other modules never clear or
                // block it.
                property.IsWritten = true;
            }
            catch (Exceptions.ProductSerialWriteException ex)
            {
                // On ProductSerialWriteException, the property takes the exception's
                // RemainingValue through Read before the exception is rethrown.
                property.Read(ex.RemainingValue);
                // throw; keeps the original stack trace. Exceptions of other types pass through
                // without this update.
                throw;
            }
        }

        private void WriteToOther(IProductCommunicationHandler communicationHandler,
            IProduct product, string serial)
        {
            // Each optional module is written only if present, and each has its own try, so one
            // failure does not stop the next. The order is LeaderMotorsafety2,
            // FollowerMotorsafety1, then FollowerMotorsafety2.
            if (product.ModuleExists(Enums.ModuleType.LeaderMotorsafety2))
            {
                try
                {
                    WriteToModule(communicationHandler, serial, Enums.ModuleType.LeaderMotorsafety2);
                }
                catch
                {
                    // Don't care if unable to update this module (as long as other providers can do that)
                }
            }

            if (product.ModuleExists(Enums.ModuleType.FollowerMotorsafety1))
            {
                try
                {
                    WriteToModule(communicationHandler, serial, Enums.ModuleType.FollowerMotorsafety1);
                }
                catch
                {
                    // Don't care if unable to update this module (as long as other providers can do that)
                }
            }

            if (product.ModuleExists(Enums.ModuleType.FollowerMotorsafety2))
            {
                try
                {
                    WriteToModule(communicationHandler, serial, Enums.ModuleType.FollowerMotorsafety2);
                }
                catch
                {
                    // Don't care if unable to update this module (as long as other providers can do that)
                }
            }
        }

        /// <summary>
        /// The serial is always read from LeaderMotorsafety1, after switching communication to its
        /// firmware.
        /// </summary>
        private void Read(IProductCommunicationHandler communicationHandler, ProductSerialProperty property)
        {
            // All modules should have the same productserial (else products would be wrongfully left split)
            communicationHandler.SetupCommunicationToFirmware(Enums.ModuleType.LeaderMotorsafety1);

            var productSerial = handler.GetProductSerial(communicationHandler, Enums.ModuleType.LeaderMotorsafety1);

            property.Read(productSerial);
        }

        /// <summary>
        /// Each write retargets communication first, so it reaches its own module whatever the
        /// previous write targeted.
        /// </summary>
        private void WriteToModule(IProductCommunicationHandler communicationHandler, string serial, Enums.ModuleType module)
        {
            // Write the new serial to the module
            communicationHandler.SetupCommunicationToFirmware(module);

            handler.SetProductSerial(communicationHandler, module, serial);
        }

        #endregion
    }
}
