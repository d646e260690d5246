/*
 * Runs the Core calls behind the hoist configure, firmware upload and scale calibration screens
 * against a prepared HoistState. Each test builds a HoistState from DefaultThirdGen or DefaultMpc
 * and adjusts it, runs the Core calls on the product that WithHoist supplies, then reads values
 * back. Several read-backs go through a new ProductHandler.Identify. The firmware tests write a
 * temporary Intel HEX file with IntelHex, read it with HexFileManager and delete it in finally.
 * The xUnit collection attribute puts these tests in the ProductHandler collection, so they never
 * run in parallel with other tests in it, which matters because ProductHandler is used statically.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpgrade;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Utils;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.SettingsManager.FileModel;
using Xunit;
using static Valtabex.Tests.TestHelpers;

namespace Valtabex.Tests
{
    /// <summary>
    /// The Core calls of the hoist updates / configure tab and the scale calibration (those of HoistUpdatesController,
    /// CoreManager.UploadFirmwareBulkAsync and ClassIIIScaleCalibrationController), over the stand-in.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class UpdatesTests
    {
        /// <summary>
        /// The null row keeps the machine's own time zone. Both rows expect the production date to
        /// read back as 2022-09-15.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("America/New_York")]   // west of UTC: the label's production date is still read as its day
        public void A_ThirdGen_configure_writes_the_parameter_set_and_the_serial_which_read_back(string timeZone)
        {
            var state = HoistState.DefaultThirdGen();
            // A serial of 0 means the serial checked at the end can only come from the write in
            // this test.
            state.SerialNumber = 0;   // not configured
            // As a .par file holds them: (board, parameter, value); here turbo boost and two speed parameters.
            var parameterFile = new SettingsFileModel("400303.par", "0000", 1, "", "", "3", "", "",
                new List<Tuple<DestinationAddress, int, int>>
                {
                    Tuple.Create(DestinationAddress.Master_MS1, (int)HoistState.TurboBoost, 120),
                    Tuple.Create(DestinationAddress.Master_MS1, 43, 2),
                    Tuple.Create(DestinationAddress.Master_MS1, 45, 60),
                },
                new List<Tuple<DestinationAddress, int, int>>());

            // TZ is saved here and restored in finally. ClearCachedData makes TimeZoneInfo.Local
            // pick up the changed variable; in the null row TZ is simply set to its own value.
            var machineTimeZone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", timeZone ?? machineTimeZone);
            TimeZoneInfo.ClearCachedData();
            try
            {
                WithHoist(state, product =>
                {
                    // The Core calls of HoistUpdatesController.WriteGen3Settings
                    foreach (var parameter in parameterFile.SettingsList)
                    {
                        // The tuple's board address selects the module. First throws if no module
                        // has that address, and the parameter number and value are narrowed to
                        // ushort.
                        product.GetAllModules<ThirdGenModule>().First(m => m.Address == parameter.Item1).SetParameter((ushort)parameter.Item2, (ushort)parameter.Item3);
                    }

                    // then the typed product number and serial number, with the hoist's own production date
                    product.GetFeature<ISettingsThirdGen>().SetHoistProductInfo(new ProductInfo(45678901, 400303, product.GetProductInfo().HoistProductionDate));

                    var motorsafety = product.GetAllModules<ThirdGenModule>().First(m => m.Address == DestinationAddress.Master_MS1);
                    // Reads every parameter back from Master_MS1 and compares the values in the
                    // file's order.
                    Assert.Equal(parameterFile.SettingsList.Select(p => (int)p.Item3), parameterFile.SettingsList.Select(p => (int)motorsafety.GetParameter((ushort)p.Item2).Value));
                    // A new full identification must report the written serial and product number,
                    // together with the production date that was passed through unchanged from the
                    // hoist's own info.
                    var info = ProductHandler.Identify(IdentificationType.Full).Product.GetProductInfo();
                    Assert.Equal((45678901UL, 400303U, new DateTime(2022, 9, 15)), (info.HoistSerialNumber, info.HoistProductNumber, info.HoistProductionDate));
                });
            }
            finally
            {
                // Restores the machine's TZ even when an assertion failed, so later tests see the
                // usual local time.
                Environment.SetEnvironmentVariable("TZ", machineTimeZone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void An_MPC_configure_writes_the_settings_with_reduced_speed_and_the_serial_which_read_back()
        {
            // The default setting is both the base that SetAllSettings writes over and the
            // template GetAllSettings reads with.
            var state = HoistState.DefaultMpc();
            var defaultSetting = Setting.GetDefaultSetting();
            // As mpc.dat holds a product: its product number and the settings that differ from the default setting.
            var hoist = new Hoist
            {
                productNumber = 563120,
                productType = ProductType.Alpha,
                settings = new List<AddressSetting>
                {
                    new AddressSetting
                    {
                        // The settings of one board are keyed by name, and only the values that
                        // differ from the default are listed.
                        address = (int)DestinationAddress.Mpc_Leader,
                        setting = new Dictionary<string, object>
                        {
                            ["HoistSwlKg"] = 255, ["LiftNormalSpeedMmPerS"] = 45, ["TurboSpeedMmPerS"] = 90,
                            ["BatteryLevelLow"] = 24500, ["HoistId"] = "WARD-7", ["SerialNumber"] = 55667788L,
                        },
                    },
                },
            };

            // As SettingsFileHandler.SetReducedSpeed makes them: merged over the product's settings.
            var reducedSpeed = new Dictionary<string, object> { ["LiftNormalSpeedMmPerS"] = 40, ["LiftMotorGainMwPerKg"] = 1107, ["TurboStartLimitWatt"] = 45L };

            // Passes true and the reduced-speed values to SetAllSettings, then reads everything
            // back through a fresh identification rather than the product that was written to.
            WithHoist(state, product =>
            {
                // The Core calls of HoistUpdatesController.WriteSettingsAsync (configure), then those of DownloadSettings
                product.SetAllSettings(hoist, defaultSetting, true, reducedSpeed);
                var identified = ProductHandler.Identify(IdentificationType.Full).Product;
                var read = identified.GetAllSettings(defaultSetting);

                Assert.Equal(hoist.productNumber, read.productNumber);
                // The expected values are the product's settings with the reduced-speed values
                // merged over them. LiftNormalSpeedMmPerS changes from 45 to 40, and
                // LiftMotorGainMwPerKg and TurboStartLimitWatt are added.
                var written = new Dictionary<string, object>(hoist.settings[0].setting);
                foreach (var setting in reducedSpeed)
                {
                    written[setting.Key] = setting.Value;
                }

                // Values are compared as strings so that a number read back as another type still
                // matches, for example 45L against 45. A missing key throws, and a null value read
                // back fails the comparison.
                Assert.Equal(written.Select(x => x.Value.ToString()), written.Select(x => read.settings[0].setting[x.Key]?.ToString()));
                // The serial is written only as the SerialNumber setting, yet it must appear as
                // the product info's serial number.
                Assert.Equal(55667788UL, identified.GetProductInfo().HoistSerialNumber);
            });
        }

        [Fact]
        public void A_firmware_file_uploaded_to_a_module_reports_progress_to_the_end_and_the_new_version_reads_back()
        {
            var state = HoistState.DefaultThirdGen();
            // A unique temporary name keeps parallel or earlier runs from sharing the file.
            var path = Path.Combine(Path.GetTempPath(), $"motorsafety-{Guid.NewGuid():N}.hex");
            // The image is ASCII text holding the version marker, followed by 300 bytes whose
            // values wrap from 255 back to 0. ExtractFirmwareVersion must find 5130 in it.
            File.WriteAllLines(path, IntelHex(Encoding.ASCII.GetBytes("firmware image  VALTABEXSOFTWAREVERSION:5130 ").Concat(Enumerable.Range(0, 300).Select(i => (byte)i)).ToArray()));
            try
            {
                WithHoist(state, product =>
                {
                    // The Core calls of CoreManager.ReadFirmwareImage / ReadFirmwareVersion / UpgradeFirmware
                    var image = HexFileManager.ReadHexFile(path).OrderBy(x => x.Key).Select(x => x.Value).ToArray();
                    // int.Parse throws if the image holds no version marker, so a file without one
                    // fails before the upload starts.
                    var bundle = new Dictionary<FirmwarePlatform, FirmwareContainer>
                    {
                        { FirmwarePlatform.HoistMotorSafety, new FirmwareContainer(new SuperFirmwareVersion(int.Parse(image.ExtractFirmwareVersion())), image) },
                    };
                    var events = new List<FirmwareUpgradeEventArgs>();

                    // Events are collected in the order they are raised, so the assertions below
                    // can check the first and last events.
                    Assert.True(product.UpgradeFirmware(bundle, (sender, e) => events.Add(e), false, false, product, false, false));

                    Assert.Equal(FirmwareUpgradeStatus.UploadStarted, events.First().Status);
                    Assert.Contains(events, e => e.Status == FirmwareUpgradeStatus.Uploading && e.ProgressPercent == 100);
                    // A ThirdGen module upload ends in UploadFinished at 100 percent.
                    Assert.Equal((FirmwareUpgradeStatus.UploadFinished, 100.0), (events.Last().Status, events.Last().ProgressPercent));
                    var motorsafety = product.GetModule<LeaderMotorsafety1>();
                    // The version read back from the module must be the 5130 written in the image.
                    Assert.Equal(5130, motorsafety.GetFirmwareVersion().ThirdGenFirmwareVersion);
                });
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void An_MPC_firmware_file_uploaded_reports_progress_ending_in_UpdateFinished_and_the_new_version_reads_back()
        {
            var state = HoistState.DefaultMpc();
            var path = Path.Combine(Path.GetTempPath(), $"mpc-{Guid.NewGuid():N}.hex");
            // The reader packs the cells a file holds, so the image is written whole from address 0 up to its version
            // (major, minor, bugfix, type, build) at 0x9A7F4.
            var written = Enumerable.Repeat((byte)0xFF, 0x9A7FC).ToArray();
            // The array has 0x9A7FC bytes, so it ends exactly after the 8 version bytes at 0x9A7F4
            // to 0x9A7FB; every other cell stays 0xFF.
            new byte[] { 8, 1, 3, 0, 0x34, 0x12, 0, 0 }.CopyTo(written, 0x9A7F4);
            File.WriteAllLines(path, IntelHex(written));
            try
            {
                WithHoist(state, product =>
                {
                    // The Core calls of CoreManager.ReadFirmwareImage / ReadFirmwareVersion, then UpgradeFirmware as UploadFirmwareBulkAsync calls it
                    var image = HexFileManager.ReadHexFile(path).OrderBy(x => x.Key).Select(x => x.Value).ToArray();
                    // This is the address the MPC handler reads after MarkUpgradeMpcMessage, so
                    // the version read back later should equal this one.
                    var version = new SuperFirmwareVersion(HexFileManager.ExtractFirmwareVersionMpc(image, FirmwarePlatform.HoistMpc));
                    // It names no ThirdGen module: CoreManager.ReadFirmwareVersion refuses it for one (the device manager's upload).
                    Assert.False(int.TryParse(image.ExtractFirmwareVersion(), out _));
                    var bundle = new Dictionary<FirmwarePlatform, FirmwareContainer> { { FirmwarePlatform.HoistMpc, new FirmwareContainer(version, image) } };
                    var events = new List<FirmwareUpgradeEventArgs>();

                    Assert.True(product.UpgradeFirmware(bundle, (sender, e) => events.Add(e), false, false, product, false, false));

                    Assert.Equal(FirmwareUpgradeStatus.UploadStarted, events.First().Status);
                    Assert.Contains(events, e => e.Status == FirmwareUpgradeStatus.Uploading && e.ProgressPercent == 100);
                    // Unlike the ThirdGen upload, an MPC upgrade ends in UpdateFinished.
                    Assert.Equal((FirmwareUpgradeStatus.UpdateFinished, 100.0), (events.Last().Status, events.Last().ProgressPercent));
                    // The MPC reports the version from the program written to Mpc_Leader after the
                    // upgrade was marked.
                    Assert.Equal(version, product.GetModule<LeaderMpcAdvanced>().GetFirmwareVersion());
                });
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void An_MD_update_the_board_reports_failed_ends_the_upgrade_in_an_error()
        {
            var state = HoistState.DefaultMpc();
            // With a failed status, UpgradeMdMessage leaves the MD's version unchanged, and
            // GetMdFwUpgradeStatus reports this failure.
            state.MdFwUpdateStatus = MdFwUpdateStatus.MD_FW_UPDATE_STATUS_FAILED_WRITE_APP_FAILED;
            WithHoist(state, product =>
            {
                var version = new SuperFirmwareVersion(new FirmwareVersion(3, 2, 0, FirmwareType.FIRMWARE_TYPE_RELEASE, 320));
                // The image is 256 zero bytes; its content does not matter here because the
                // failure comes only from the reported status.
                var bundle = new Dictionary<FirmwarePlatform, FirmwareContainer> { { FirmwarePlatform.HoistMd, new FirmwareContainer(version, new byte[256]) } };

                // Runs the upgrade on another task so that endless polling shows up as a timeout
                // instead of hanging the test.
                var upgrade = Task.Run(() => product.UpgradeFirmware(bundle, null, false, false, product, false, false));

                // The upgrade has finished if it wins WhenAny within the 30 seconds.
                Assert.True(upgrade == Task.WhenAny(upgrade, Task.Delay(TimeSpan.FromSeconds(30))).Result, "the upgrade still polls the board");
                // An exception thrown inside Task.Run is wrapped in an AggregateException, so the
                // one UpgradeFirmware threw is its InnerException.
                Assert.IsType<FirmwareUpgradeException>(upgrade.Exception?.InnerException);
            });
        }

        [Fact]
        public void The_scale_calibration_sequence_succeeds_step_by_step_and_the_legal_data_reads_back_one_change_more()
        {
            WithHoist(HoistState.DefaultMpc(), product =>
            {
                // The Core calls of ClassIIIScaleCalibrationController.ExecuteCalibrationDialogSequence (Class III, no spare part)
                var scale = product.GetFeature<IScale>().ScaleHandlerLeader;
                // The counter is taken before any step so that the whole sequence can be checked
                // as one change.
                var changes = scale.GetLegalData().ChangeCounter;
                Assert.Equal(UnlockScaleResult.UnlockScaleSuccess, scale.UnlockScale(scale.SCALE_PIN_CODE));
                Assert.Equal(CalibrateZeroResult.CalibrateZeroResultSuccess, scale.CalibrateScaleZero(2500));
                Assert.Equal(CalibrateGainResult.CalibrateGainResultSuccess, scale.CalibrateScaleGain(150000).Result);
                // Sets the gravity to the value already stored in the legal data.
                Assert.Equal(ScaleChangeResult.ScaleChangeResultSuccess, scale.SetScaleCalibrationGravity(scale.GetLegalData().LocalGravity));
                Assert.Equal(ScaleChangeResult.ScaleChangeResultSuccess, scale.SetScaleCapacity(200));
                scale.LockScale();

                // Several calibration steps inside one unlock and lock must raise the change
                // counter by exactly one.
                Assert.Equal(changes + 1, scale.GetLegalData().ChangeCounter);
            });
        }
    }
}
