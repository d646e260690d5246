/*
 * Reads a module's serial number on one update pass and writes the property's value back to the
 * module on a later pass. PerformPropertyUpdate looks at the property's IsRead and IsWritten flags
 * and performs at most one of the two steps per call. An unread property is read, and a read but
 * unwritten property is written. After the step, or after nothing at all, a single one-of-one
 * progress event is raised.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.ThirdGen;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of a module serial property on a product.
    /// </summary>
    public class ModuleSerialPropertyHandler : ModuleFirmwarePropertyHandler, IModulePropertyHandler
    {
        #region Fields

        private const int OneStep = 1;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            // Properties of any other type are ignored with no messages sent and no progress event
            // raised.
            if (!(property is ModuleSerialProperty moduleSerialProperty))
            {
                return;
            }

            // Read and write never happen in the same call, so a property that needs both must be
            // passed in twice, first to read and then to write. A property that is already read
            // and written falls straight through to the event.
            if (!moduleSerialProperty.IsRead)
            {
                Read(communicationHandler, module, moduleSerialProperty);
            }
            else if (!moduleSerialProperty.IsWritten)
            {
                Write(communicationHandler, module, moduleSerialProperty);
            }

            // Reported as step 1 of OneStep, so every call that passes the type check counts as
            // complete progress, even when nothing was sent.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        private void Read(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, ModuleSerialProperty property)
        {
            // Create the getserialmessage
            var getSerialMessage = new GetSerialMessage(module.GetDestination(), SourceAddress.Master_MS1);

            // Send the getserialmessage
            var getSerialResponse = communicationHandler.Send(getSerialMessage, typeof(GetSerialResponse), 600, 5) as GetSerialResponse;

			// The raw serial from the reply is passed through TrimSerial before it is stored, so
			// the property holds the trimmed form.
			var serial = getSerialResponse.SerialNo.TrimSerial();

			// Update the serial
			property.Read(serial);
		}

		/// <summary>
		/// Sends the property's current Value to the module. The reply is awaited through Send but
		/// its content is not inspected.
		/// </summary>
		private void Write(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, ModuleSerialProperty property)
        {
            // Create the setserialmessage
            var setSerialMessage = new SetSerialMessage(module.GetDestination(), SourceAddress.Master_MS1, property.Value);

            // Send the setserialmessage
            communicationHandler.Send(setSerialMessage, typeof(SetSerialResponse), 600, 5);

            // Set only after Send returns. If Send throws, IsWritten stays false and the next pass
            // tries the write again.
            property.IsWritten = true;
        }

        #endregion
    }
}
