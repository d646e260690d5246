namespace Valtabex.Core.LiftIdentification
{
    using Enums;
    using Extensions;
    using Identification;
    using Message.Enums;
    using Model;
    using Model.Properties;
    using ProductCommunicationHandlers;
    using SettingsHandler;
    using Setting = Valtabex.Core.SettingsHandler.Setting;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Updates the configuration of a product based on settings read from device (lift, if exists).
    /// An <see cref="IIdentificationStep"/> that updates the <see cref="IProduct"/>.
    /// </summary>
    public class CheckLiftConfigurationStep : IIdentificationStep
    {
        #region Attributes

        private readonly IModuleSettingHandler settingHandler;

        private readonly DestinationAddress module;
        private readonly ILiftTypeParser liftTypeParser;

        #endregion

        #region Methods

        public CheckLiftConfigurationStep(IModuleSettingHandler settingHandler, ILiftTypeParser liftTypeParser)
        {
            this.settingHandler = settingHandler;
            this.module = DestinationAddress.Master_MS1;
            this.liftTypeParser = liftTypeParser;
        }

        /// <summary>
        /// Applies the current step to update the actual <see cref="IProduct"/> actualProduct with new 
        /// <see cref="IModule"/> instances that match the <see cref="IProductCommunicationHandler"/> communication instance.
        /// </summary>
        /// <param name="actualProduct">The offline product built so far which needs to be updated.</param>
        /// <param name="communication">The communication interface to the product.</param>
        /// <returns>The product expected from the lift type settings, updated with the present modules.</returns>
        /// <inheritdoc cref="IIdentificationStep.ApplyStep"/>
        public IProduct ApplyStep(IProduct actualProduct, IProductCommunicationHandler communication)
        {
            var expectedProduct = this.liftTypeParser.Parse(this.GetLiftTypeSettings(communication));

            this.HandleExpectedAndPresentModules(ref expectedProduct, actualProduct);

            this.HandleExpectedAndNotPresentModules(ref expectedProduct, actualProduct);

            this.HandleNotExpectedAndPresentModules(ref expectedProduct, actualProduct);

            return expectedProduct;
        }

        /// <summary>
        /// Adds the expected and present to the expected product.
        /// </summary>
        /// <param name="expectedModules">The expected product.</param>
        /// <param name="presentModules">The present modules.</param>
        private void HandleExpectedAndPresentModules(ref IProduct expectedModules, IProduct presentModules)
        {
            foreach (var device in expectedModules.Devices)
            {
                foreach (var module in device.Modules)
                {
                    if (presentModules.ModuleExists(module.Type))
                    {
                        device.AddModule(presentModules.FindModule(module.Type));
                    }
                }
            }
        }

        /// <summary>
        /// Handles the not expected and present modules.
        /// </summary>
        /// <param name="expectedModules">The expected product.</param>
        /// <param name="presentModules">The product.</param>
        private void HandleNotExpectedAndPresentModules(ref IProduct expectedModules, IProduct presentModules)
        {
            foreach (var module in presentModules.Modules)
            {
                if (!expectedModules.ModuleExists(module.Type))
                {
                    expectedModules.PlaceModule(module);

                    if (module.Type.GetDestination() != DestinationAddress.Basic_Hand_Control && expectedModules.Type != ProductType.Unknown)
                    {
                        module.AddProperty(new ModuleCommunicationFlagProperty(ModuleCommunicationFlag.UnexpectedPresence));
                    }
                }
            }
        }

        private void HandleExpectedAndNotPresentModules(ref IProduct expectedModules, IProduct presentModules)
        {
            foreach (var module in expectedModules.Modules)
            {
                if (!presentModules.ModuleExists(module.Type))
                {
                    module.AddProperty(new ModuleCommunicationFlagProperty(ModuleCommunicationFlag.CommunicationNotAvailable));
                }
            }
        }

        private int[] GetLiftTypeSettings(IProductCommunicationHandler communication)
        {
            var result = new List<int>();

            try
            {
                communication.SetupCommunicationToFirmware(this.module);

                result.Add(ReadParameter(MotorsafetyParameter.Lifttype1, communication));
                result.Add(ReadParameter(MotorsafetyParameter.Lifttype2, communication));
                result.Add(ReadParameter(MotorsafetyParameter.Lifttype3, communication));
                result.Add(ReadParameter(MotorsafetyParameter.Lifttype4, communication));
                result.Add(ReadParameter(MotorsafetyParameter.Lifttype5, communication));
            }
            catch (Exception)
            {
                // ignored
            }

            return result.ToArray();
        }

        private int ReadParameter(MotorsafetyParameter settingIndex, IProductCommunicationHandler communication)
        {
            var setting = new Setting((int)settingIndex);

            this.settingHandler.Read(communication, setting, this.module);

            var result = setting.Value;

            return result.Value;
        }
        #endregion
    }
}
