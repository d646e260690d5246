/*
 * Runs a fixed, ordered list of identification steps against a starting product, passing the
 * product returned by each step into the next. Every step gets a new ProductCommunicationHandler
 * built from the current product and one shared module communication handler. A progress event is
 * raised before the first step and after each step. Once all steps finish, communication is reset
 * and the resulting product is returned.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Identification;
using Valtabex.Core.ModuleCommunicationHandlers;
using Valtabex.Core.ProductCommunicationHandlers;
using Valtabex.Core.SettingsHandler;
using Valtabex.Message.CommunicationWrapper;

namespace Valtabex.Core.LiftIdentification
{
    public class LiftIdentificationHandler : IIdentificationHandler
    {
        /// <summary>
        /// Order matters: the module presence steps run before CheckLiftConfigurationStep, which
        /// receives the product built so far. Subclasses may replace this list through
        /// SetIdentificationSteps.
        /// </summary>
        private IIdentificationStep[] steps = new IIdentificationStep[] {
            new CheckHandControlPresenceStep(),
            new CheckMasterMasterMotorsafetyPresenceStep(),
            new CheckModulePresenceStep(Enums.ModuleType.LeaderMotorsafety2),
            new CheckModulePresenceStep(Enums.ModuleType.LeaderCommModule),
            new CheckModulePresenceStep(Enums.ModuleType.FollowerCommModule),
            new CheckModulePresenceStep(Enums.ModuleType.FollowerMotorsafety1),
            new CheckModulePresenceStep(Enums.ModuleType.FollowerMotorsafety2),
            new CheckMasterAuxiliaryPresenceStep(),
            new CheckLiftConfigurationStep(new ModuleSettingHandler(), new LiftTypeParser()),
        };

        public event ProductIdentificationEventHandler ProductIdentificationHandler;

        public Model.IProduct IdentifyProduct(ICommunicationWrapper communication)
        {
            Model.IProduct product = GetIdentificationStartProduct();
            IModuleCommunicationHandler communicationHandler = new ModuleCommunicationHandler(communication);

            double totalNumberSteps = (double)steps.Length;
            double completedSteps = 0;
            // Progress is reported steps.Length + 1 times: with the nine default steps, the events
            // carry 0/9, 1/9 and so on up to 9/9.
            InvokeUpdateEvent(totalNumberSteps, completedSteps);

            foreach (IIdentificationStep step in steps)
            {
                // The assignment lets a step return a different product instance, and the handler
                // is rebuilt each time so it wraps the latest product.
                product = step.ApplyStep(product, new ProductCommunicationHandler(product, communicationHandler));
                completedSteps++;
                InvokeUpdateEvent(totalNumberSteps, completedSteps);
            }

            new ProductCommunicationHandler(product, communicationHandler).Reset();

            return product;
        }

        private Model.IProduct GetIdentificationStartProduct()
        {
            Model.Product startProduct = new Model.Product(Enums.ProductType.Unknown);
            startProduct.AddDevice(new Model.Device(Enums.DeviceType.Unknown));

            return startProduct;
        }

        protected void SetIdentificationSteps(IIdentificationStep[] newSteps)
        {
            steps = newSteps;
        }

        private void InvokeUpdateEvent(double totalNumberSteps, double completedSteps)
        {
            ProductIdentificationEventArgs eventArgs = new ProductIdentificationEventArgs(
                totalNumberSteps,
                completedSteps);
            ProductIdentificationHandler?.Invoke(this, eventArgs);
        }
    }
}
