using System;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Valtabex.SettingsManager.TwinApi;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>
    /// The product-feature path the digital twin check (DigitalTwinManager, in the Workbench) takes through Core:
    /// Product.EnableProductFeature / DisableProductFeature / HasProductFeature / GetExpiryDate on each generation,
    /// over the stand-in hoist. Only the MPC keeps an expiry date per feature; a ThirdGen or SC hoist holds none.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class LicenceTests
    {
        private static readonly DateTime Expiry = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static void WithHoist(HoistState state, Action<Product> action)
        {
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
            try
            {
                var result = ProductHandler.Identify(IdentificationType.Full);
                Assert.True(result.Outcome == IdentificationOutcome.ProductFound, $"{result.Outcome} {result.EncounteredError}");
                action(result.Product);
            }
            finally
            {
                ProductHandler.DisConnect();
            }
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc, ProductFeatures.Service, true)]
        [InlineData(HoistGeneration.ThirdGen, ProductFeatures.Service, false)]
        [InlineData(HoistGeneration.Sc, ProductFeatures.Turbo, false)]
        public void A_feature_enabled_with_an_expiry_date_reads_back_present_with_the_expiry_the_hoist_keeps(HoistGeneration generation, ProductFeatures feature, bool keepsExpiry)
        {
            WithHoist(HoistState.Default(generation), product =>
            {
                Assert.False(product.HasProductFeature(feature));

                Assert.True(product.EnableProductFeature(feature, Expiry));

                Assert.True(product.HasProductFeature(feature));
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
            state.TurboEnabled = true;
            WithHoist(state, product =>
            {
                Assert.True(product.HasProductFeature(feature));

                product.DisableProductFeature(feature);

                Assert.False(product.HasProductFeature(feature));
            });
        }

        [Fact]
        public void With_nothing_pending_at_the_twin_no_feature_is_written_to_the_hoist()
        {
            // TwinApiHelper is static and other test classes point it at their own twin stand-ins: use the one configured
            // while it answers (it too has nothing pending for this hoist), so as not to take it from a class still running.
            using var twin = new TwinApiStandIn("licence-test-key");
            var api = new LicenseApi();
            var state = HoistState.Default(HoistGeneration.Mpc);
            PendingFeatures pending = null;

            WithHoist(state, product =>
            {
                ulong serial = product.GetProductInfo().HoistSerialNumber.Value;
                try
                {
                    pending = api.GetPendingFeatures(serial).GetAwaiter().GetResult();
                }
                catch (Exception)
                {
                    // Not configured, or pointed at a stand-in another test class has closed: this test's own.
                    TwinApiHelper.SetSection(TwinAPISection.License, twin.SectionUrl(TwinAPISection.License), twin.Key);
                    pending = api.GetPendingFeatures(serial).GetAwaiter().GetResult();
                }

                // What DigitalTwinManager.CheckFeatureUpdatesAsync does with each pending feature.
                foreach (var feature in pending.features)
                {
                    product.EnableProductFeature((ProductFeatures)Enum.Parse(typeof(ProductFeatures), feature.featureType, true), Expiry);
                }
            });

            Assert.Empty(pending.features);
            Assert.Equal(0, state.SettingWrites);
        }
    }
}
