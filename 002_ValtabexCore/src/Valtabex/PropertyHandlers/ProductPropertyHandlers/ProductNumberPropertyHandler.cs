/*
 * Reads the product number once from the basic hand control module through the injected
 * IProductNumberHandler. Update reads only while the property is unread and has no write step. A
 * progress event of one of one is raised on every call that passes the type check, whether or not
 * a read happened.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Model;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.ProductNumberHandler;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;

namespace Valtabex.Core.PropertyHandlers.ProductPropertyHandlers
{
    /// <summary>
    /// This class takes care of the initialization of a product number property on a product.
    /// </summary>
    public class ProductNumberPropertyHandler : IProductPropertyHandler
    {
        #region Constructors

        public ProductNumberPropertyHandler(IProductNumberHandler handler)
        {
            this.handler = handler;
        }

        #endregion

        #region Fields

        private const int OneStep = 1;

        private IProductNumberHandler handler;

        #endregion

        #region Public Events

        public event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Public Methods

        public void Update(IProductCommunicationHandler communicationHandler, IProduct product, IProperty property)
        {
            // Other property types are ignored with no communication and no event.
            if (!(property is ProductNumberProperty productNumberProperty))
            {
                return;
            }

            if (!productNumberProperty.IsRead)
            {
                Read(communicationHandler, productNumberProperty);
            }

            // Raised after a successful read, and also when the property was already read. An
            // exception from Read skips it.
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, 1));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Communication is switched to the hand control's firmware before the query, and the same
        /// address is then passed to GetProductNumber.
        /// </summary>
        private void Read(IProductCommunicationHandler communicationHandler, ProductNumberProperty property)
        {
            // All module should have the same productnumber (else products would be wrongfully left split)
            communicationHandler.SetupCommunicationToFirmware(DestinationAddress.Basic_Hand_Control);

            var productNumber = handler.GetProductNumber(communicationHandler, DestinationAddress.Basic_Hand_Control);

            property.Read(productNumber);
        }

        #endregion

    }
}
