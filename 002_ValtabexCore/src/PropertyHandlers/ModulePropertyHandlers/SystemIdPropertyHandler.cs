/*
 * Reads and writes a module's system id. Reading requests parameter set 0 and takes the first
 * returned parameter. Writing sends a SetSystemIdMessage and checks the id echoed in the reply.
 * PerformPropertyUpdate picks one step per call from IsRead and IsWritten. Unlike the serial
 * handler, the progress event is raised inside Read and Write, only after the step succeeds, so a
 * call that does nothing raises none. A mismatched reply throws CommunicationException before any
 * property state changes.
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
    /// This class takes care of initializing the module systemid property on a module
    /// </summary>
    public class SystemIdPropertyHandler : ModuleFirmwarePropertyHandler, IModulePropertyHandler
    {
        #region Fields

        private const int OneStep = 1;

        private const byte DummyAddress = 0;
        /// <summary>
        /// The parameter set requested for the system id, and also the value the reply's
        /// ParameterSet must match.
        /// </summary>
        private const byte SystemIdParameterSet = 0;
        /// <summary>
        /// Position sent in the request. The value is then taken from Parameters[0] of the reply.
        /// </summary>
        private const int SystemIdPositionInParameterSet = 0;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            if (!(property is SystemIdProperty systemIdProperty))
            {
                return;
            }

            // Write only runs on a later call, after a previous call has read the property.
            if (!systemIdProperty.IsRead)
            {
                Read(communicationHandler, module, systemIdProperty);
            }
            else if (!systemIdProperty.IsWritten)
            {
                Write(communicationHandler, module, systemIdProperty);
            }
        }

        #endregion

        #region Private Methods

        private void Read(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, SystemIdProperty property)
        {
            // Create the getparametermessage
            var getParameterMessage = new GetParameterMessage(module.GetDestination(), SourceAddress.Master_MS1, SystemIdParameterSet, SystemIdPositionInParameterSet);

            // Send the getparametermessage
            var getParameterResponse = communicationHandler.Send(getParameterMessage, typeof(GetParameterResponse), 600, 5) as GetParameterResponse;

            // Verify the result
            if (getParameterResponse.ParameterSet != SystemIdParameterSet)
            {
                // Stops a reply for another parameter set from being stored as the system id. Here
                // the property is not updated and no event is raised.
                throw new CommunicationException(
                    $"Parameter set {SystemIdParameterSet} requested from module {module} prompted reply with unexpected parameter set {getParameterResponse.ParameterSet}");
            }

            // Update the systemid
            property.Read((int)getParameterResponse.Parameters[0]);

            // Raised only after the read reply passed the parameter-set check and the property was
            // updated.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        /// <summary>
        /// The property's SystemId is cast to uint for the message.
        /// </summary>
        private void Write(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, SystemIdProperty property)
        {
            // Create the setsystemidmessage
            var setSystemIdMessage = new SetSystemIdMessage(module.GetDestination(), SourceAddress.Master_MS1, (uint)property.SystemId);

            // Send the setsystemidmessage
            var setSystemIdResponse = communicationHandler.Send(setSystemIdMessage, typeof(SetSystemIdResponse), 600, 5) as SetSystemIdResponse;

            // The id echoed by the module must equal the requested one. Any difference throws
            // before IsWritten is set, so a later pass writes again.
            if (setSystemIdResponse.SystemId != property.SystemId)
            {
                // The reply's id is formatted as eight hexadecimal digits (x8), while the
                // requested value is printed from property.Value.
                throw new CommunicationException($"Request to set system id on {module} to {property.Value} prompted unexpected response with value {setSystemIdResponse.SystemId:x8}");
            }

            // Reached only when the echoed id matches.
            property.IsWritten = true;

            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        #endregion

    }
}
