using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions.LiftTypes;
using Valtabex.Core.Features.Battery;
using Valtabex.Core.Features.Clm;
using Valtabex.Core.Features.ErrorLog;
using Valtabex.Core.Features.LiftLog;
using Valtabex.Core.Features.Notification;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Features.Trainer;
using Valtabex.Core.Features.TrainerLog;
using Valtabex.Core.Features.WiFi;
using Valtabex.Core.Features.WiFiLog;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.Modules.MpcPlatform.Md;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.ScPlatform;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Message.Enums;
using Valtabex.Message.Exceptions;
using Valtabex.Message.Hoist.HelperClasses;
using Xunit;
using MpcWiFi = Valtabex.Core.Modules.MpcPlatform.WiFi.WiFi;

namespace Valtabex.Tests
{
    /// <summary>ProductHandler is static, so these tests do not run side by side.</summary>
    [Collection(nameof(ProductHandler))]
    public class IdentificationTests
    {
        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.Sc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void A_hoist_is_found_with_the_product_type_serial_number_modules_and_features_it_holds(HoistGeneration generation)
        {
            var state = HoistState.Default(generation);
            // The firmware check after these lines compares each module's version with
            // ExpectedFirmware. A module flagged with ThirdGenMissingFirmwareError is compared as
            // null, and ExpectedFirmware never returns null, so any module with that error fails
            // the test.
            TestHelpers.WithHoist(state, product =>
            {
                Assert.False(product.HasAnyModuleErrors());
                Assert.Equal(state.ProductType, product.Type);
                Assert.Equal(state.SerialNumber, product.GetProductInfo().HoistSerialNumber);
                // Both sides are reduced to sorted type names, so the order in which modules are
                // found does not matter, but a module found twice does.
                Assert.Equal(Names(ExpectedModules(state)), Names(product.Modules.Select(m => m.GetType())));
                var features = ExpectedFeatures(state).ToList();
                // The count check catches extra features, while the per-feature check below
                // catches missing ones.
                Assert.Equal(features.Count, product.Features.Count);
                // The feature name is passed as the failure message, so a failing run shows which
                // feature is absent.
                Assert.All(features, feature => Assert.True(HasFeature(product, feature), feature.Name));

                // Then CoreManager.Identify reads every module's firmware version (CoreManager.GetFirmwareVersions): each answers.
                Assert.All(product.Modules, module => Assert.Equal(ExpectedFirmware(state, module),
                    module.HasError<ThirdGenMissingFirmwareError>() ? null : module.GetFirmwareVersion()));
            });
        }

        [Fact]
        public void With_nothing_answering_identification_goes_the_ThirdGen_way_and_ends_in_an_error_without_modules()
        {
            using var pair = new PseudoTerminalPair();
            // Connect succeeds because the pseudo-terminal exists, even though nothing is attached
            // to PortB.
            Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
            try
            {
                // With no answer to any probe, identification falls back to the Gen3 path. It
                // returns an outcome that carries the NoResponseException, rather than throwing
                // it.
                var result = ProductHandler.Identify(IdentificationType.Full);

                Assert.Equal(IdentificationOutcome.UnexpectedError, result.Outcome);
                Assert.IsType<NoResponseException>(result.EncounteredError);
                Assert.Equal(LiftGeneration.Gen3, result.Product.LiftGeneration);
                Assert.False(result.Product.HasAnyModules());
            }
            finally
            {
                // ProductHandler is static, so the link is released even when an assertion fails,
                // keeping later tests in the collection able to connect.
                ProductHandler.DisConnect();
            }
        }

        [Fact]
        public void Connecting_to_a_port_that_does_not_exist_reports_not_found()
        {
            // The path names no device, so Connect reports NotFound and the handler stays
            // disconnected.
            Assert.Equal(ProductHandler.ConnectResult.NotFound, ProductHandler.Connect("/dev/valtabex-no-such-port"));
            Assert.False(ProductHandler.Connected);
        }

        private static IEnumerable<Type> ExpectedModules(HoistState state)
        {
            foreach (var address in state.Modules.Keys)
            {
                switch (address)
                {
                    case DestinationAddress.Basic_Hand_Control: yield return typeof(HandControlV2); break;
                    case DestinationAddress.Mpc_Leader: yield return typeof(LeaderMpcAdvanced); break; // an advanced single board
                    case DestinationAddress.SimpleController: yield return typeof(ScGenModule); break;
                    case DestinationAddress.Master_MS1: yield return typeof(LeaderMotorsafety1); break;
                    case DestinationAddress.Master_Comm_Module: yield return typeof(LeaderCommModule); break;
                    default: throw new NotSupportedException(address.ToString());
                }
            }

            if (state.MdAdvanced1Present)
            {
                yield return typeof(LeaderMdAdvanced1);
            }

            // The WiFi module is expected only on an MPC hoist with WiFi enabled; on other
            // generations WiFiEnabled adds no module.
            if (state.Generation == HoistGeneration.Mpc && state.WiFiEnabled)
            {
                yield return typeof(MpcWiFi);
            }
        }

        /// <summary>
        /// MPC and SC hoists get five base features each, and the MPC adds optional ones from its
        /// state flags. Every other generation takes the default branch, which reads the LiftType4
        /// and LiftType5 EEPROM parameters as flag enums and adds features through their Has
        /// extension methods.
        /// </summary>
        private static IEnumerable<Type> ExpectedFeatures(HoistState state)
        {
            switch (state.Generation)
            {
                case HoistGeneration.Mpc:
                    var mpc = new List<Type> { typeof(ISettingsMpc), typeof(IBattery), typeof(IErrorLog), typeof(INotificationStatusMpcSc), typeof(IStatistics) };
                    if (state.ScaleType != ScaleType.SCALE_TYPE_NONE) mpc.Add(typeof(IScale));
                    if (state.ClmEnabled) mpc.AddRange(new[] { typeof(IClm), typeof(ILiftLogMpc) });
                    if (state.WiFiEnabled) mpc.AddRange(new[] { typeof(IWiFiMpc), typeof(IWiFiLog) });
                    if (state.TrainerEnabled) mpc.AddRange(new[] { typeof(ITrainer), typeof(ITrainerLog) });
                    return mpc;
                case HoistGeneration.Sc:
                    return new[] { typeof(ISettingsSc), typeof(IBattery), typeof(IErrorLog), typeof(INotificationStatusMpcSc), typeof(IStatistics) };
                default:
                    // The raw EEPROM parameter is cast straight to the flags enum, so its bits
                    // decide the ThirdGen features.
                    var liftType4 = (LiftType4)state.EeParameters[HoistState.LiftType4];
                    var thirdGen = new List<Type> { typeof(ISettingsThirdGen), typeof(IBattery), typeof(INotificationStatusThirdGen), typeof(IStatistics), typeof(IStatisticsLegacy) };
                    if (liftType4.HasWifi()) thirdGen.Add(typeof(IWiFiThirdGen));
                    if (liftType4.HasAnyScale()) thirdGen.Add(typeof(IScale));
                    if (liftType4.HasCLM()) thirdGen.AddRange(new[] { typeof(IClm), typeof(ILiftLogThirdGen) });
                    if (((LiftType5)state.EeParameters[HoistState.LiftType5]).HasTrainer()) thirdGen.Add(typeof(ITrainer));
                    return thirdGen;
            }
        }

        /// <summary>
        /// Picks, by the module's runtime type, where its version is held in the state. A ThirdGen
        /// module looks up its own address in state.Modules. An unmapped type throws, so every
        /// identified module must be covered here.
        /// </summary>
        private static SuperFirmwareVersion ExpectedFirmware(HoistState state, Module module) => module switch
        {
            LeaderMpcAdvanced _ => new SuperFirmwareVersion(state.MpcAppFirmwareVersion),
            Md _ => new SuperFirmwareVersion(state.MdAppFirmwareVersion),
            // The WiFi module's version string: chip, major, minor, bugfix, reserved, build.
            MpcWiFi _ => new SuperFirmwareVersion(WiFiFirmwareVersion(state.WiFiFirmwareVersion.Split('.'))),
            ScGenModule _ => new SuperFirmwareVersion(state.ScAppFirmwareVersion),
            ThirdGenModule thirdGen => new SuperFirmwareVersion(state.Modules[thirdGen.Address].FirmwareVersion),
            _ => throw new NotSupportedException(module.GetType().Name),
        };

        /// <summary>
        /// Uses the dot-separated parts at indexes 1, 2, 3 and 5 and skips the chip and reserved
        /// parts; the type is always release. For example, a string with parts a.1.2.3.0.45 gives
        /// major 1, minor 2, bugfix 3 and build 45.
        /// </summary>
        private static FirmwareVersion WiFiFirmwareVersion(string[] parts) =>
            new FirmwareVersion(byte.Parse(parts[1]), byte.Parse(parts[2]), byte.Parse(parts[3]), FirmwareType.FIRMWARE_TYPE_RELEASE, uint.Parse(parts[5]));

        /// <summary>
        /// HasFeature is generic, so reflection closes it over the feature type known only at run
        /// time and calls it on the product.
        /// </summary>
        private static bool HasFeature(Product product, Type feature)
            => (bool)typeof(Product).GetMethod(nameof(Product.HasFeature)).MakeGenericMethod(feature).Invoke(product, null);

        private static IEnumerable<string> Names(IEnumerable<Type> types) => types.Select(t => t.Name).OrderBy(n => n);
    }
}
