using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Message.Enums;

namespace Valtabex.Core.PropertyHandlers.ModulePropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of only bootloader properties on a product.
    /// </summary>
    public abstract class ModuleBootloaderPropertyHandler
    {
        #region Public Methods

        /// <summary>
        /// Update the specified property on the module.
        /// This property must be taken care of by this handler.
        /// </summary>
        /// <param name="communicationHandler">Instance to use to handle communication</param>
        /// <param name="module">Module to perform update on</param>
        /// <param name="property">Property to update</param>
        public virtual void Update(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property)
        {
            communicationHandler.SetupCommunicationToBootloader(module);
            PerformPropertyUpdate(communicationHandler, module, property);
        }

        #endregion

        #region Protected Methods

        protected abstract void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, Enums.ModuleType module, IProperty property);

        #endregion

    }
}
