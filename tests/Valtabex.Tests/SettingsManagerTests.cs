/*
 * Tests the settings manager: working out motorsafety parameters and a settings file for a
 * product, the reduced-speed variant, the encrypted .par round trip, and each twin API client.
 * xUnit builds TwinApiFixture once for the class. It fills the local twin API server with one
 * product's data and points every TwinApiHelper section at it, so the API clients the tests create
 * reach that server. GenerateFile derives a ProductEntry from the product's lookup record and
 * feeds CalculateParameters' result into GenerateSettingsFile, the same two-step order the first
 * test uses explicitly. Data a test adds to the server stays there for later tests in the class,
 * because the fixture is shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Stubs;
using Valtabex.Core.Enums;
using Valtabex.Message.Enums;
using Valtabex.SettingsManager;
using Valtabex.SettingsManager.Core;
using Valtabex.SettingsManager.EncryptionManager;
using Valtabex.SettingsManager.Enums;
using Valtabex.SettingsManager.FileModel;
using Valtabex.SettingsManager.Model.DigitalTwin;
using Valtabex.SettingsManager.TwinApi;
using Xunit;
using Gen3ReducedSpeedHandler = Valtabex.SettingsManager.SettingsManager.Gen3ReducedSpeedHandler;
using ProductFeatures = Valtabex.SettingsManager.ProductFeatures;
using SettingsManagerClass = Valtabex.SettingsManager.SettingsManager.SettingsManager;

namespace Valtabex.Tests
{
    /// <summary>The twin API stand-in on 127.0.0.1 with one GH3+ hoist, and every section of TwinApiHelper pointed at it.</summary>
    public sealed class TwinApiFixture : IDisposable
    {
        /// <summary>
        /// The number every dictionary of the server is keyed by, in string form, and the serial
        /// every API call in the tests asks about.
        /// </summary>
        public const ulong Serial = 1234567890;

        /// <summary>
        /// Its key is passed with every section URL below, so each API client sends the one key the
        /// server expects.
        /// </summary>
        public TwinApiStandIn StandIn { get; } = new TwinApiStandIn("test-key");

        public TwinApiFixture()
        {
            // What ProductionTesterApi.Lookup returns; weight, straps, motors, name, productNumber
            // and features feed EntryFrom and so every computed parameter.
            StandIn.Products[Serial.ToString()] = new LookupResult
            {
                name = "GH3+ 200 kg", serialNumber = Serial.ToString(), productNumber = "123456", liftType = "GH3+",
                weight = 200, straps = 1, motors = 2, horizontalMotors = 0, manufactureDate = new DateTime(2024, 5, 1),
                hardware = new List<Hardware>(), components = new List<Component>(), reportedResults = new List<ReportedResult>(),
                features = new[] { "CLM", "Service", "Scale" }.Select(f => new Feature { name = f, active = true }).ToList()
            };
            StandIn.Certificates[Serial.ToString()] = new Certificate { certificate = "CERT", privateKey = "KEY", thumbprint = "AB12" };
            StandIn.LegalData[Serial.ToString()] = new LegalData { SerialNumber = Serial, GravityZone = 9.815m, ScaleMaxCapacity = 200, Valid = true };
            StandIn.Addresses[Serial.ToString()] = new LegalAddress { City = "Aarhus", Valid = true, GeoCode = new GeoCode { GFactor = 9.815m } };
            // Keyed by serial, a slash and a ten-digit zero-padded number:
            // GetSnUpgradeData(Serial, 1234) looks up exactly this key.
            StandIn.Upgrades[Serial + "/0000001234"] = (Serial, 654321u, new DateTime(2020, 3, 4));
            // Keyed by six-digit device number; PIMDeviceApi.Get(560200) returns the GH1 entry.
            StandIn.Devices["560100"] = new PIMDevice { Title = "GH3+", Model = "GH3+", Straps = 1, Motors = 2 };
            StandIn.Devices["560200"] = new PIMDevice { Title = "GH1", Model = "GH1", Straps = 1, Motors = 1 };
            StandIn.PublicFeatures.Add(new PublicFeature { ID = 1, FeatureCode = 4, Title = "CLM", IsPublic = true });

            // TwinApiHelper is set through static calls, so these URLs stay in effect for the rest
            // of the test run once the fixture is built.
            foreach (var section in new[] { TwinAPISection.License, TwinAPISection.MedicalScale, TwinAPISection.ProductionTester,
                                            TwinAPISection.Report, TwinAPISection.PIMDevice })
                TwinApiHelper.SetSection(section, StandIn.SectionUrl(section), StandIn.Key);
        }

        /// <summary>
        /// Run by xUnit when the class fixture is torn down, after the last test of the class.
        /// </summary>
        public void Dispose() => StandIn.Dispose();
    }

    public class SettingsManagerTests : IClassFixture<TwinApiFixture>
    {
        private readonly TwinApiFixture _twin;

        /// <summary>
        /// xUnit passes in the one shared fixture, so every test sees the same server and its data.
        /// </summary>
        public SettingsManagerTests(TwinApiFixture twin) => _twin = twin;

        /// <summary>
        /// HoistType and DriveMotors are fixed here, not parsed from the lookup; having no drive
        /// motor is why no AUX settings are generated.
        /// </summary>
        private static ProductEntry EntryFrom(LookupResult lookup) => new ProductEntry
        {
            HoistType = LiftType1.GH3Plus, // lookup.liftType "GH3+"
            MaxLoad = lookup.weight, Straps = lookup.straps, Motors = lookup.motors, DriveMotors = DriveMotorType.NoDriveMotor,
            ProductNumber = int.Parse(lookup.productNumber), Description = lookup.name,
            Features = new ProductFeatures { CLM = lookup.HasFeature("CLM"), Service = lookup.HasFeature("Service"), Scale = lookup.HasFeature("Scale") }
        };

        /// <summary>
        /// A fresh manager each time, so no test depends on state left in another manager.
        /// </summary>
        private SettingsFileModel GenerateFile()
        {
            var manager = new SettingsManagerClass();
            var entry = EntryFrom(_twin.StandIn.Products[TwinApiFixture.Serial.ToString()]);
            return manager.GenerateSettingsFile(new ProductParameters { Product = entry, Entries = manager.CalculateParameters(entry) });
        }

        /// <summary>
        /// Item1 is the destination, Item2 the parameter index and Item3 the value; Single throws
        /// if the parameter is missing or appears twice for MS1.
        /// </summary>
        private static int Value(SettingsFileModel file, MotorsafetyParameter parameter) =>
            file.SettingsList.Single(s => s.Item1 == DestinationAddress.Master_MS1 && s.Item2 == (int)parameter).Item3;

        [Fact]
        public async Task Parameters_and_settings_file_are_calculated_for_a_product_from_its_M3_lookup()
        {
            // Fetched through the API client rather than read from the fixture, so the lookup path
            // is exercised as well.
            var lookup = await new ProductionTesterApi().Lookup(TwinApiFixture.Serial);
            var manager = new SettingsManagerClass();
            var entry = EntryFrom(lookup);

            var parameters = manager.CalculateParameters(entry);
            var file = manager.GenerateSettingsFile(new ProductParameters { Product = entry, Entries = parameters });

            // Same count as the MS1 entries in the file below, so every calculated parameter goes
            // to motorsafety 1.
            Assert.Equal(31, parameters.Count);
            var values = parameters.ToDictionary(p => (MotorsafetyParameter)p.ParameterIndex, p => p.ParameterValue);
            // 200 × 1.2 + 42 = 282, and 282 × 1.32 = 372.24, stored as 372.
            Assert.Equal(372, values[MotorsafetyParameter.OvercurrentLimit]);   // (200 kg * 1.2 + 42 W) * 1.32
            Assert.Equal(130, values[MotorsafetyParameter.WattStartTurbo]);
            Assert.Equal(140, values[MotorsafetyParameter.WattEndTurbo]);
            Assert.Equal(166, values[MotorsafetyParameter.TurboBoost]);
            Assert.Equal(2, values[MotorsafetyParameter.SpeedActive]);
            Assert.Equal(420, values[MotorsafetyParameter.WattOffset]);
            // The five lift-type words are compared in order as one sequence, so a change in any
            // of them fails.
            Assert.Equal(new ushort[] { 6, 200, 120, 1110, 0 }, new[] { MotorsafetyParameter.Lifttype1, MotorsafetyParameter.Lifttype2,
                MotorsafetyParameter.Lifttype3, MotorsafetyParameter.Lifttype4, MotorsafetyParameter.Lifttype5 }.Select(p => values[p]));

            Assert.Equal("123456", file.Filename);   // named by product number (the By_part_number files)
            Assert.Equal("0000", file.SerialNumber);
            Assert.Equal("08000003", file.SystemId);   // leader motorsafety 1 and 2, leader comm module
            Assert.Equal(31, file.SettingsList.Count(s => s.Item1 == DestinationAddress.Master_MS1));
            // The tuple must match exactly: comm-module destination, index 0, value 7, which is 1
            // + 2 + 4 with all three features true in the entry.
            Assert.Contains(Tuple.Create(DestinationAddress.Master_Comm_Module, 0, 7), file.SettingsList);   // CLM + service + scale
            Assert.DoesNotContain(file.SettingsList, s => s.Item1 == DestinationAddress.Master_AUX);           // no drive motor
        }

        [Fact]
        public void Reduced_speed_sets_the_motorsafety_parameters_to_the_reduced_values()
        {
            // SetReducedSpeed takes a complete generated file and returns it with the MS1 values
            // replaced; Value reads from the returned file.
            var file = new Gen3ReducedSpeedHandler().SetReducedSpeed(GenerateFile());

            // 200 × 1.2 + 30 = 270, and 270 × 1.32 = 356.4, stored as 356.
            Assert.Equal(356, Value(file, MotorsafetyParameter.OvercurrentLimit));   // (200 kg * 1.2 + 30 W) * 1.32
            Assert.Equal(120, Value(file, MotorsafetyParameter.WattStartTurbo));
            Assert.Equal(130, Value(file, MotorsafetyParameter.WattEndTurbo));
            Assert.Equal(1000, Value(file, MotorsafetyParameter.AccRampUpTime));
            Assert.Equal(250, Value(file, MotorsafetyParameter.TurboBoost));
            Assert.Equal(1, Value(file, MotorsafetyParameter.SpeedActive));
            Assert.Equal(300, Value(file, MotorsafetyParameter.WattOffset));
        }

        [Fact]
        public void A_par_file_is_written_encrypted_and_read_back_the_same()
        {
            var file = GenerateFile();
            // A unique temporary name per run; the finally block deletes it even when an assertion
            // fails.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".par");
            try
            {
                new EncryptionManager().WriteToEncryptedBinaryFile(path, file);

                // The ASCII string must not appear anywhere in the raw bytes, so the content is
                // not stored as plain text.
                Assert.DoesNotContain("Valtabex", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path)));
                // Both read paths, through the settings manager and through the encryption
                // manager, are compared by ToString, so the check covers whatever ToString prints.
                Assert.Equal(file.ToString(), new SettingsManagerClass().ReadSettingsFile(path).ToString());
                Assert.Equal(file.ToString(), new EncryptionManager().DecryptSettingsFile(path).ToString());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_tampered_par_file_is_refused()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".par");
            try
            {
                new EncryptionManager().WriteToEncryptedBinaryFile(path, GenerateFile());
                var bytes = File.ReadAllBytes(path);
                // Inverts every bit of the first byte; reading must then throw
                // ParameterFileException instead of returning changed settings.
                bytes[0] ^= 0xFF;
                File.WriteAllBytes(path, bytes);

                Assert.Throws<ParameterFileException>(() => new SettingsManagerClass().ReadSettingsFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task License_api_reads_the_pending_features_and_the_licences_an_activation_answers()
        {
            var expiry = new DateTime(2030, 1, 1);
            // Added here rather than in the fixture; it stays on the shared server for any later
            // test of the class.
            _twin.StandIn.PendingFeatures[TwinApiFixture.Serial.ToString()] = new List<PendingFeature>
            {
                new PendingFeature { featureId = "F7", featureType = "CLM", quantity = 1, periodUnitMeasure = nameof(PeriodUnitMeasure.YEAR) }
            };
            var api = new LicenseApi();

            var pending = Assert.Single((await api.GetPendingFeatures(TwinApiFixture.Serial)).features);
            // Activation uses the featureId just read, so the licence is tied to the pending
            // feature and carries the activator and expiry passed in.
            var licence = Assert.Single((await api.ActivateFeatureLicense(TwinApiFixture.Serial, pending.featureId, "SIC1", expiry)).licenses);

            // Tuples compare all four fields in one assertion.
            Assert.Equal(("F7", "CLM", 1, nameof(PeriodUnitMeasure.YEAR)), (pending.featureId, pending.featureType, pending.quantity, pending.periodUnitMeasure));
            Assert.Equal(("F7", "SIC1", expiry), (licence.featureId, licence.activatedBy, licence.expirationDate));
        }

        [Fact]
        public async Task Medical_scale_api_reads_the_legal_data_and_the_address()
        {
            var api = new MedicalScaleApi();

            var legalData = await api.GetLegalData(TwinApiFixture.Serial);
            // Both values come from the LegalData the fixture stored for this serial.
            Assert.Equal((true, 9.815m), (legalData.Valid, legalData.GravityZone));
            Assert.Equal("Aarhus", (await api.GetAddress(TwinApiFixture.Serial)).City);
        }

        [Fact]
        public async Task Production_tester_api_provisions_finalizes_and_reads_an_upgrade_and_answers_for_a_test_hoist_itself()
        {
            var api = new ProductionTesterApi();

            // The certificate returned is the one the fixture stored, so its thumbprint must
            // match.
            var provision = await api.Provision(TwinApiFixture.Serial);
            Assert.True(provision.Success);
            Assert.Equal("AB12", provision.Certificate.thumbprint);
            Assert.True((await api.Finalize((long)TwinApiFixture.Serial)).Success);
            // 1234 padded to ten digits forms the key the fixture put into Upgrades.
            Assert.True(await api.GetSnUpgradeData(TwinApiFixture.Serial, 1234, out var upgraded));
            Assert.Equal((654321u, new DateTime(2020, 3, 4)), (upgraded.HoistProductNumber.Value, upgraded.HoistProductionDate.Value));

            Assert.Equal("GH1", (await api.Lookup("9999990001")).liftType);   // a test hoist: not asked of the server
            // Provisioning the same test serial also does not reach the server and answers
            // NotImplemented as its status code.
            Assert.Equal(HttpStatusCode.NotImplemented, (await api.Provision(9999990001)).HttpStatusCode);
        }

        [Fact]
        public async Task Report_api_reports_the_component_the_MAC_address_and_the_test_to_the_twin()
        {
            var api = new ReportApi();
            var serial = (long)TwinApiFixture.Serial;

            Assert.True((await api.ComponentConsumption(serial, "4711")).Success);
            Assert.True((await api.ReportMacAddress(serial, "AA-BB-CC-DD-EE-FF")).Success);
            Assert.True((await api.ReportTestSuccess(serial, "PTA")).Success);
            // The server records each request path in call order; the component number 4711 goes
            // out padded to ten digits.
            Assert.Equal(new[] { $"component/{serial}/0000004711", $"wifi/{serial}/AA-BB-CC-DD-EE-FF", $"test/{serial}/PTA" }, _twin.StandIn.Reports);
        }

        [Fact]
        public async Task PIM_device_api_reads_the_devices_the_public_features_and_one_device()
        {
            var api = new PIMDeviceApi();

            // Both devices must come back, GH3+ first.
            Assert.Equal(new[] { "GH3+", "GH1" }, (await api.GetAll()).Select(d => d.Title));
            Assert.Equal("CLM", Assert.Single(await api.GetPublicFeatures()).Title);
            Assert.Equal("GH1", (await api.Get(560200)).Title);
        }
    }
}
