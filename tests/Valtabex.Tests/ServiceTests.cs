/*
 * Tests the Core calls behind the service screen against a simulated hoist. Each test builds a
 * fresh HoistState and gets a connected, identified Product through TestHelpers.WithHoist. It
 * calls features on that Product, then checks both what Core returns and what the hoist side now
 * holds in the same state object. WithHoist turns service on in the state before connecting, and
 * for ThirdGen it also raises a lift-type parameter so the identified product reports the Service
 * feature. ProductHandler is static, so the class joins the ProductHandler collection to keep its
 * hoist tests from running side by side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Exceptions;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Battery;
using Valtabex.Core.Features.ErrorLog;
using Valtabex.Core.Features.Notification;
using Valtabex.Core.Features.Settings;
using Valtabex.Core.Features.Statistics;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>
    /// The Core calls of the Service screen (ServiceModel) over the MPC stand-in (and the ThirdGen one for the service dates
    /// and the maintenance counters): service dates, the maintenance counters, the current errors and the error log, and a
    /// hoist that does not keep what is written.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class ServiceTests
    {
        /// <summary>
        /// Shorthand for the tests that only concern the MPC generation.
        /// </summary>
        private static void WithMpcHoist(Action<HoistState, Product> test) => WithHoist(HoistGeneration.Mpc, test);

        private static void WithHoist(HoistGeneration generation, Action<HoistState, Product> test)
        {
            // A new default state on every call, so counters or flags changed by one test never
            // carry over into another.
            var state = HoistState.Default(generation);
            // Set before connecting so identification already sees service enabled; the round-trip
            // test asserts the Service feature and the MPC Enabled flag from this.
            state.ServiceEnabled = true;
            if (generation == HoistGeneration.ThirdGen)
            {
                // Changed on the state before TestHelpers.WithHoist connects, so the
                // identification that follows already reads the raised value.
                state.EeParameters[HoistState.LiftType4] += 10; // the service digit (LiftType4 in Core)
            }
            // The test gets the same state object the hoist works on, so assertions can read what
            // the hoist kept after each write.
            TestHelpers.WithHoist(state, product => test(state, product));
        }

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void Service_complete_writes_service_dates_that_read_back_equal(HoistGeneration generation)
        {
            WithHoist(generation, (state, product) =>
            {
                Assert.True(product.HasProductFeature(ProductFeatures.Service));
                var now = new DateTime(2026, 5, 4, 10, 20, 30, DateTimeKind.Utc);
                // Both dates carry a time of day, so the two generations' different handling of
                // time shows up in the assertions.
                var written = new ServiceSettings(nextServiceDate: now.AddMonths(6), lastServiceDate: now); // as ServiceModel.ResetService(6) writes them

                if (generation == HoistGeneration.ThirdGen)
                {
                    // The communication module takes the next date (a day); the last one is the hoist's day of the write.
                    var thirdGen = product.GetFeature<ISettingsThirdGen>();
                    // Written and read back through the ThirdGen settings interface; the MPC
                    // branch below is then skipped by the return.
                    thirdGen.SetServiceSettings(written);
                    var readThirdGen = thirdGen.GetServiceSettings();
                    // Only the day survives: a next date written at 10:20:30 reads back at
                    // midnight of that day.
                    Assert.Equal(now.AddMonths(6).Date, readThirdGen.NextServiceDate);
                    Assert.Equal(state.HoistTime.Date, readThirdGen.LastServiceDate);
                    return;
                }

                // An MPC hoist keeps full timestamps, so both dates must come back exactly as
                // written.
                var settings = product.GetFeature<ISettingsMpc>();
                settings.SetServiceSettings(written);

                var read = settings.GetServiceSettings();
                Assert.Equal(now, read.LastServiceDate);
                Assert.Equal(now.AddMonths(6), read.NextServiceDate);
                // Enabled comes from state.ServiceEnabled set in WithHoist, not from the written
                // settings.
                Assert.True(read.Enabled);
            });
        }

        // The ThirdGen motorsafety's EEPROM counter of each maintenance counter (MotorsafetyCounter in Core), in ServiceCounters order.
        private static readonly ushort[] ThirdGenServiceCounters = { 8, 9, 10, 22 };

        [Theory]
        [InlineData(HoistGeneration.Mpc)]
        [InlineData(HoistGeneration.ThirdGen)]
        public void A_maintenance_counter_reset_zeroes_that_counter_on_the_hoist_and_keeps_the_others(HoistGeneration generation)
        {
            WithHoist(generation, (state, product) =>
            {
                // Reads the counters straight from the state in ServiceCounters order; for
                // ThirdGen they are picked out of EeCounters by the indexes in
                // ThirdGenServiceCounters.
                Func<uint[]> onHoist = generation == HoistGeneration.ThirdGen
                    ? () => ThirdGenServiceCounters.Select(n => state.EeCounters[n]).ToArray()
                    : () => state.ServiceCounters;
                // ToArray copies the values, so the baseline stays fixed even though the MPC
                // branch of onHoist returns the state's own array.
                var before = onHoist().ToArray();

                // The Core calls of ServiceModel.ResetMaintenanceCounter for the battery counter.
                product.GetFeature<IStatistics>().SetHoistServiceCounters(new Dictionary<ServiceCounters, uint> { { ServiceCounters.BatteryChanged, 0 } });
                // Counted by the hoist in state.BatteryStateResets, which must be exactly 1
                // afterwards.
                product.GetFeature<IBattery>().ResetBatteryStatus();

                // Expected result: the baseline with only the BatteryChanged slot zeroed; indexing
                // by the enum value relies on its position in ServiceCounters order.
                before[(int)ServiceCounters.BatteryChanged] = 0;
                Assert.Equal(before, onHoist());
                Assert.Equal(1, state.BatteryStateResets);
                // Also read back through Core, so the zero is seen on both sides.
                Assert.Equal(0u, product.GetFeature<IStatistics>().GetHoistServiceCounters()[ServiceCounters.BatteryChanged]);
            });
        }

        [Fact]
        public void Current_errors_and_the_error_history_read_back_with_their_descriptions()
        {
            WithMpcHoist((state, product) =>
            {
                // The status list is padded with the NONE value, so padding is dropped before
                // comparing with the state's active notifications in order.
                var current = product.GetFeature<INotificationStatusMpcSc>().GetNotificationStatus()
                    .Where(n => n != MpcScNotificationPublic.NOTIFICATION_PUBLIC_NONE).ToList();
                Assert.Equal(state.ActiveNotifications.Select(n => (ushort)n), current.Select(n => (ushort)n));
                Assert.Equal(new[] { "MD Advanced1 Over Current", "MD Basic Power Missing" }, current.Select(n => n.GetDescription()));

                var log = product.GetFeature<IErrorLog>();
                // Ids 20 and 22 are the first and latest entries of the default error log, so 21
                // is the one between them.
                Assert.Equal(20u, log.GetFirstErrorLog().LogId);
                Assert.Equal(22u, log.GetLatestErrorLog().LogId);
                var middle = log.GetErrorLog(21);
                Assert.Equal("MD Advanced1 H-Bridge Fault", middle.Notification.GetDescription());
                Assert.Equal("MPC Leader", middle.Source.GetDescription());

                // All entries are compared with state.ErrorLog field by field; LogDateTime is
                // turned back into Unix seconds so it can match the raw uint LogTime.
                var all = log.GetAllErrorLogs(null);
                Assert.Equal(state.ErrorLog.Select(e => (e.LogId, e.LogTime, (ushort)e.Notification, e.Present)),
                    all.Select(e => (e.LogId, (uint)new DateTimeOffset(e.LogDateTime).ToUnixTimeSeconds(), (ushort)e.Notification, e.Present)));
                // The first two fields are skipped; the rest are id, raw time, notification
                // description, source description and present flag.
                var line = all.Last().ToString(";").Split(';');
                Assert.Equal(new[] { "22", "1022", "MD Advanced1 Tacho Stuck", "MPC Leader", "True" }, line.Skip(2));
            });
        }

        [Fact]
        public void A_hoist_that_does_not_keep_the_written_counters_fails_with_DataWriteException()
        {
            WithMpcHoist((state, product) =>
            {
                // The hoist now accepts writes of service counters without keeping them, so Core
                // must detect that the written value is absent and throw.
                state.KeepsServiceCounters = false;
                var before = state.ServiceCounters.ToArray();
                Assert.Throws<DataWriteException>(() => product.GetFeature<IStatistics>()
                    .SetHoistServiceCounters(new Dictionary<ServiceCounters, uint> { { ServiceCounters.StrapChanged, 0 } }));
                // The refused write leaves every counter on the hoist as it was.
                Assert.Equal(before, state.ServiceCounters);
            });
        }
    }
}
