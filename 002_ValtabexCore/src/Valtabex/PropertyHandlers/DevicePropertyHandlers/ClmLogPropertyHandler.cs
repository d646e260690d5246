using Valtabex.Core.ClmLogHandler;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Model.Properties;
using Valtabex.Core.ProductCommunicationHandlers;
using System.Collections.Generic;

namespace Valtabex.Core.PropertyHandlers.DevicePropertyHandlers
{
    /// <summary>
    /// This class intialized the clmlog property on a product
    /// </summary>
    public class ClmLogPropertyHandler : DevicePropertyHandler<ClmLogProperty>
    {
        #region Constructors

        public ClmLogPropertyHandler(IClmLogHandler handler) : base(Enums.ModuleType.LeaderCommModule)
        {
            this.handler = handler;
        }

        #endregion

        #region Fields

        private const int OneStep = 1;
        private const int NumberOfLogItemsInStep = 10;

        private readonly IClmLogHandler handler;

        #endregion

        #region Public Events

        public override event PropertyUpdateEventHandler PropertyUpdateEventHandler;

        #endregion

        #region Protected Methods

        protected override void PerformPropertyUpdate(IProductCommunicationHandler communicationHandler, ClmLogProperty property)
        {
            if (!property.IsRead)
            {
                ReadProperty(communicationHandler, property);
            }

            if (!property.IsWritten)
            {
                WriteProperty(communicationHandler, property);
            }
        }

        /// <summary>
        /// Read all clmlog items from the module.
        /// </summary>
        /// <param name="communicationHandler">communication handler to use for hadling communication</param>
        /// <param name="property">CLM log property to update</param>
         private void ReadProperty(IProductCommunicationHandler communicationHandler, ClmLogProperty property)
        {
            var numberOfItemsToRead = handler.GetNumberOfClmLogItems(communicationHandler, Module);

            var itemsRead = 0;

            var clmLogItems = new List<ClmLogItem>();

            while (itemsRead < numberOfItemsToRead)
            {
                var numberOfItemsRemaining = numberOfItemsToRead - itemsRead;

                if (numberOfItemsRemaining > NumberOfLogItemsInStep)
                {
                    numberOfItemsRemaining = NumberOfLogItemsInStep;
                }
                
                var items = handler.ReadLogItems(communicationHandler, Module, itemsRead, numberOfItemsRemaining);

                clmLogItems.AddRange(items);

                itemsRead += items.Length;

                PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(numberOfItemsToRead, itemsRead));
            }

            // Update the clmlogitems
            property.Read(clmLogItems.ToArray());
        }

        /// <summary>
        /// Clean the clm log
        /// </summary>
        /// <param name="communicationHandler">communication handler to use for hadling communication</param>
        /// <param name="property">CLM log property to update</param>
        private void WriteProperty(IProductCommunicationHandler communicationHandler, ClmLogProperty property)
        {
            // Clean the clm log
            handler.ClearClmLog(communicationHandler, Module);

            property.IsWritten = true;

            // Update the eventhandler
            PropertyUpdateEventHandler?.Invoke(this, new PropertyUpdateEventArgs(OneStep, OneStep));
        }

        #endregion
    }
}
