using System;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Xunit;
using static Valtabex.Tests.TestHelpers;

namespace Valtabex.Tests
{
    /// <summary>
    /// The Core calls the digital twin check (DigitalTwinManager, in the Workbench) makes: Product.EnableProductFeature /
    /// DisableProductFeature / HasProductFeature / GetExpiryDate on each generation, over the stand-in hoist. Only the MPC
    /// keeps an expiry date per feature; a ThirdGen or SC hoist holds none.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class LicenceTests
    {
        /// <summary>
        /// A fixed UTC instant, so the read-back comparison depends neither on the clock nor on the
        /// local time zone.
        /// </summary>
        private static readonly DateTime Expiry = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        [Theory]
        [InlineData(HoistGeneration.Mpc, ProductFeatures.Service, true)]
        [InlineData(HoistGeneration.ThirdGen, ProductFeatures.Service, false)]
        [InlineData(HoistGeneration.Sc, ProductFeatures.Turbo, false)]
        public void A_feature_enabled_with_an_expiry_date_reads_back_present_with_the_expiry_the_hoist_keeps(HoistGeneration generation, ProductFeatures feature, bool keepsExpiry)
        {
            WithHoist(HoistState.Default(generation), product =>
            {
                // The feature must be absent before the enable, or reading it back present would
                // prove nothing.
                Assert.False(product.HasProductFeature(feature));

                Assert.True(product.EnableProductFeature(feature, Expiry));

                Assert.True(product.HasProductFeature(feature));
                // Only the MPC keeps the date; the other generations must give null, not the date
                // written.
                Assert.Equal(keepsExpiry ? Expiry : (DateTime?)null, product.GetExpiryDate(feature));
            });
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc, ProductFeatures.Clm)]
        [InlineData(HoistGeneration.ThirdGen, ProductFeatures.Clm)]
        [InlineData(HoistGeneration.Sc, ProductFeatures.Turbo)]
        public void A_disabled_feature_reads_back_absent(HoistGeneration generation, ProductFeatures feature)
        {
            var state = HoistState.Default(generation);
            // Turbo is set on before connecting, so the Sc row, which disables Turbo, starts with
            // the feature present.
            state.TurboEnabled = true;
            WithHoist(state, product =>
            {
                Assert.True(product.HasProductFeature(feature));

                product.DisableProductFeature(feature);

                Assert.False(product.HasProductFeature(feature));
            });
        }
    }
}
