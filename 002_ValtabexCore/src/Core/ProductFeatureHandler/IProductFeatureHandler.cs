/*
 * Declares switching ProductFeatures on and off with an optional expiry. Enable takes a nullable
 * expiry and returns a bool, GetExpiryDate may return null, and SetExpiryDate needs a date.
 */
using System;
using Valtabex.Core.Enums;

namespace Valtabex.Core.ProductFeatureHandler
{
    public interface IProductFeatureHandler
    {
        bool Enable(ProductFeatures productFeature, DateTime? expirationDateTime);
        void Disable(ProductFeatures productFeature);
        bool IsEnabled(ProductFeatures productFeature);
        DateTime? GetExpiryDate(ProductFeatures productFeature);
        void SetExpiryDate(ProductFeatures productFeature, DateTime date);
    }
}
