/*
 * Reads and writes a product's licensable features through its MPC modules. The reads, IsEnabled
 * and GetExpiryDate, look only at the first MPC module. The writes, Enable, Disable and
 * SetExpiryDate, all go through Set, which writes to every MPC module. Wi-Fi is the exception: it
 * is read from the first advanced MPC module and written only to modules that are MpcAdvanced.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Message.Enums;
using System;
using System.Linq;

namespace Valtabex.Core.ProductFeatureHandler
{
    internal class ProductFeatureHandlerMpc : IProductFeatureHandler
    {
        /// <summary>
        /// The handler keeps no list of modules of its own and asks the product for them on each
        /// call.
        /// </summary>
        private readonly Product product;
        public ProductFeatureHandlerMpc(Product product)
        {
            this.product = product;
        }

        /// <summary>
        /// The result of Set is discarded, so disabling a feature that Set has no case for gives no
        /// sign.
        /// </summary>
        public void Disable(ProductFeatures productFeature)
        {
            Set(productFeature, false, null);
        }

        /// <summary>
        /// Returns false only for a feature Set has no case for. For Ir, Turbo, HorizontalMotor and
        /// InstallationMotor, the expiry date is not passed on, since their settings take none.
        /// </summary>
        public bool Enable(ProductFeatures productFeature, DateTime? expirationDateTime)
        {
            return Set(productFeature, true, expirationDateTime);
        }

        public DateTime? GetExpiryDate(ProductFeatures productFeature)
        {
            // With no MPC module there is nothing to read, so every feature reports no expiry.
            if (product.GetMpcModules().Count == 0)
            {
                return null;
            }

            // Only the first MPC module is consulted, and values on any other module are ignored.
            var mpc = product.GetMpcModules().First();
            switch (productFeature)
            {
                case ProductFeatures.Service:
                    return mpc.GetServiceSettings().ExpirationDate;
                case ProductFeatures.Clm:
                    return mpc.GetClmSettings().ExpirationDate;
                // Scale and ScaleClassIII share one settings block, so both report the same date.
                case ProductFeatures.Scale:
                case ProductFeatures.ScaleClassIII:
                    return mpc.GetScaleSettings().ExpirationDate;
                case ProductFeatures.Trainer:
                    return mpc.GetTrainerSettings().ExpirationDate;
                case ProductFeatures.WiFi:
                    // With no advanced module the ?. yields null, meaning no expiry.
                    return product.GetMpcAdvancedModules().FirstOrDefault()?.GetWiFiSettings().ExpirationDate;
                // Ir, Turbo and the two motors carry no date and land here.
                default:
                    return null;
            }
        }

        public bool IsEnabled(ProductFeatures productFeature)
        {
            if (product.GetMpcModules().Count == 0)
            {
                // Without an MPC module, every feature counts as disabled.
                return false;
            }

            var mpc = product.GetMpcModules().First();
            switch (productFeature)
            {
                case ProductFeatures.Service:
                    return mpc.GetServiceSettings().Enabled == true;
                case ProductFeatures.Clm:
                    return mpc.GetClmSettings().Enabled == true;
                case ProductFeatures.Scale:
                    // The scale features are read from ScaleType, not from an Enabled flag. NORMAL
                    // means Scale and CLASS_3 means ScaleClassIII, so at most one of them is
                    // reported enabled.
                    return mpc.GetScaleSettings().ScaleType == ScaleType.SCALE_TYPE_NORMAL;
                case ProductFeatures.ScaleClassIII:
                    return mpc.GetScaleSettings().ScaleType == ScaleType.SCALE_TYPE_CLASS_3;
                case ProductFeatures.Trainer:
                    return mpc.GetTrainerSettings().Enabled == true;
                case ProductFeatures.WiFi:
                    // With no advanced module the ?. chain gives null, and == true turns that into
                    // false.
                    return product.GetMpcAdvancedModules().FirstOrDefault()?.GetWiFiSettings().Enabled == true;
                case ProductFeatures.Ir:
                    return mpc.GetIRSettings().Enabled == true;
                case ProductFeatures.Turbo:
                    return mpc.GetLiftTurboSettings().Enabled == true;
                case ProductFeatures.HorizontalMotor:
                    return mpc.GetHorizontalSettings().Enabled == true;
                case ProductFeatures.InstallationMotor:
                    return mpc.GetInstallationMotorSettings().Enabled == true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reachable only through IProductFeatureHandler. Passing a null enabled changes only the
        /// date, and for features whose settings take no date nothing meaningful is written.
        /// </summary>
        void IProductFeatureHandler.SetExpiryDate(ProductFeatures productFeature, DateTime date)
        {
            Set(productFeature, null, date);
        }

        /// <summary>
        /// Writes the feature's enabled state (null keeps it) and expiry date (null keeps it) to every MPC.
        /// </summary>
        private bool Set(ProductFeatures productFeature, bool? enabled, DateTime? expirationDateTime)
        {
            // With no MPC modules the loop does nothing and Set returns true.
            foreach (var mpc in product.GetMpcModules())
            {
                switch (productFeature)
                {
                    case ProductFeatures.Service:
                        mpc.SetServiceSettings(new ServiceSettings(enabled: enabled, expirationDate: expirationDateTime));
                        break;
                    case ProductFeatures.Clm:
                        mpc.SetClmSettings(new ClmSettings(enabled: enabled, expirationDate: expirationDateTime));
                        break;
                    case ProductFeatures.Scale:
                    case ProductFeatures.ScaleClassIII:
                        // Maps the three-state enabled onto ScaleType: null keeps the type, false
                        // writes NONE, and true writes NORMAL for Scale or CLASS_3 for
                        // ScaleClassIII. For example, Disable(ScaleClassIII) writes NONE, which
                        // also turns plain Scale off, since both features share the one ScaleType.
                        var scaleType = enabled == null ? (ScaleType?)null
                            : enabled == false ? ScaleType.SCALE_TYPE_NONE
                            : productFeature == ProductFeatures.Scale ? ScaleType.SCALE_TYPE_NORMAL : ScaleType.SCALE_TYPE_CLASS_3;
                        mpc.SetScaleSettings(new ScaleSettings(scaleType, expirationDateTime));
                        break;
                    case ProductFeatures.Trainer:
                        mpc.SetTrainerSettings(new TrainerSettings(enabled: enabled, expirationDate: expirationDateTime));
                        break;
                    // Wi-Fi is written only to modules that are MpcAdvanced, and other MPC modules
                    // are passed over without error.
                    case ProductFeatures.WiFi:
                        (mpc as MpcAdvanced)?.SetWiFiSettings(new WiFiSettings(enabled: enabled, expirationDate: expirationDateTime));
                        break;
                    case ProductFeatures.Ir:
                        mpc.SetIRSettings(new IRSettings(enabled: enabled));
                        break;
                    case ProductFeatures.Turbo:
                        mpc.SetLiftTurboSettings(new LiftTurboSettings(enabled: enabled));
                        break;
                    case ProductFeatures.HorizontalMotor:
                        mpc.SetHorizontalSettings(new HorizontalSettings(enabled: enabled));
                        break;
                    case ProductFeatures.InstallationMotor:
                        mpc.SetInstallationMotorSettings(new InstallationMotorSettings(enabled: enabled));
                        break;
                    default:
                        // An unhandled feature returns false on the first module, before any
                        // module is written.
                        return false;
                }
            }

            return true;
        }
    }
}
