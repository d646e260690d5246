/*
 * Switches product features on and off by writing turbo settings to every SC module of the
 * product, and only the Turbo feature has any effect. Enable and Disable each give every module a
 * new settings object, while IsEnabled reads back only the first module. Expiry dates are not
 * kept: the dated Enable overload drops the date, GetExpiryDate returns null and SetExpiryDate
 * does nothing.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using System;
using System.Linq;

namespace Valtabex.Core.ProductFeatureHandler
{
    internal class ProductFeatureHandlerSc : IProductFeatureHandler
    {
        private readonly Product product;
        public ProductFeatureHandlerSc(Product product)
        {
            this.product = product;
        }

        public void Disable(ProductFeatures productFeature)
        {
            if (productFeature == ProductFeatures.Turbo)
            {
                var modules = product.GetScModules();
                foreach (var module in modules)
                {
                    module.SetLiftTurboSettings(new LiftTurboSettings(enabled: false));
                }
            }
        }

        public bool Enable(ProductFeatures productFeature)
        {
            // Nothing sets this to false, so Enable returns true for any feature, even with no
            // modules.
            bool success = true;
            if (productFeature == ProductFeatures.Turbo)
            {
                var modules = product.GetScModules();
                foreach (var module in modules)
                {
                    module.SetLiftTurboSettings(new LiftTurboSettings(enabled: true));
                }
            }
            return success;
        }

        public bool Enable(ProductFeatures productFeature, DateTime? expirationDateTime)
        {
            return Enable(productFeature);
        }

        public DateTime? GetExpiryDate(ProductFeatures productFeature)
        {
            return null;
        }

        public bool IsEnabled(ProductFeatures productFeature)
        {
            // With no modules, this returns false before First() could throw.
            if(product.GetScModules().Count > 0)
            {
                bool enabled = false;
                if (productFeature == ProductFeatures.Turbo)
                {
                    // Only the first module is read, so modules with mixed settings report
                    // whatever the first one holds.
                    enabled = product.GetScModules().First().GetLiftTurboSettings().Enabled == true;
                }
                
                return enabled;
            }
            return false;
        }

        void IProductFeatureHandler.SetExpiryDate(ProductFeatures productFeature, DateTime date)
        {
        }
    }
}
