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
using Valtabex.Message.Exceptions;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>
    /// The Service screen (ServiceModel / ServiceController through CoreManager) over the MPC stand-in: service dates, the
    /// maintenance counters, the current errors and the error log, the hoist ID, and a hoist that does not keep what is
    /// written. ProductHandler is static: not side by side.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class ServiceTests
    {
        private static void WithMpcHoist(Action<HoistState, Product> test)
        {
            var state = HoistState.DefaultMpc();
            state.ServiceEnabled = true;
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
            try
            {
                var result = ProductHandler.Identify(IdentificationType.Full);
                Assert.True(result.Outcome == IdentificationOutcome.ProductFound, $"{result.Outcome} {result.EncounteredError}");
                test(state, result.Product);
            }
            finally
            {
                ProductHandler.DisConnect();
            }
        }

        [Fact]
        public void Service_complete_writes_service_dates_that_read_back_equal()
        {
            WithMpcHoist((state, product) =>
            {
                Assert.True(product.HasProductFeature(ProductFeatures.Service));
                var settings = product.GetFeature<ISettingsMpc>();
                var now = new DateTime(2026, 5, 4, 10, 20, 30, DateTimeKind.Utc);

                // As ServiceModel.ResetService(6) writes them.
                settings.SetServiceSettings(new ServiceSettings(nextServiceDate: now.AddMonths(6), lastServiceDate: now));

                var read = settings.GetServiceSettings();
                Assert.Equal(now, read.LastServiceDate);
                Assert.Equal(now.AddMonths(6), read.NextServiceDate);
                Assert.True(read.Enabled);
            });
        }

        [Theory]
        [InlineData(ServiceCounters.StrapChanged)]
        [InlineData(ServiceCounters.BeltChanged)]
        [InlineData(ServiceCounters.BatteryChanged)]
        public void A_maintenance_counter_reset_zeroes_that_counter_on_the_hoist_and_keeps_the_others(ServiceCounters counter)
        {
            WithMpcHoist((state, product) =>
            {
                var before = state.ServiceCounters.ToArray();

                // As ServiceModel.ResetMaintenanceCounter does it.
                product.GetFeature<IStatistics>().SetHoistServiceCounters(new Dictionary<ServiceCounters, uint> { { counter, 0 } });
                if (counter == ServiceCounters.BatteryChanged)
                {
                    product.GetFeature<IBattery>().ResetBatteryStatus();
                }

                var expected = before.ToArray();
                expected[(int)counter] = 0;
                Assert.Equal(expected, state.ServiceCounters);
                Assert.Equal(counter == ServiceCounters.BatteryChanged ? 1 : 0, state.BatteryStateResets);
                Assert.Equal(0u, product.GetFeature<IStatistics>().GetHoistServiceCounters()[counter]);
            });
        }

        [Fact]
        public void Current_errors_and_the_error_history_read_back_with_their_descriptions()
        {
            WithMpcHoist((state, product) =>
            {
                var current = product.GetFeature<INotificationStatusMpcSc>().GetNotificationStatus()
                    .Where(n => n != MpcScNotificationPublic.NOTIFICATION_PUBLIC_NONE).ToList();
                Assert.Equal(state.ActiveNotifications.Select(n => (ushort)n), current.Select(n => (ushort)n));
                Assert.Equal(new[] { "MD Advanced1 Over Current", "MD Basic Power Missing" }, current.Select(n => n.GetDescription()));

                var log = product.GetFeature<IErrorLog>();
                Assert.Equal(20u, log.GetFirstErrorLog().LogId);
                Assert.Equal(22u, log.GetLatestErrorLog().LogId);
                var middle = log.GetErrorLog(21);
                Assert.Equal("MD Advanced1 H-Bridge Fault", middle.Notification.GetDescription());
                Assert.Equal("MPC Leader", middle.Source.GetDescription());

                var all = log.GetAllErrorLogs(null);
                Assert.Equal(state.ErrorLog.Select(e => (e.LogId, e.LogTime, (ushort)e.Notification, e.Present)),
                    all.Select(e => (e.LogId, (uint)new DateTimeOffset(e.LogDateTime).ToUnixTimeSeconds(), (ushort)e.Notification, e.Present)));
                var line = all.Last().ToString(";").Split(';');
                Assert.Equal(new[] { "22", "1022", "MD Advanced1 Tacho Stuck", "MPC Leader", "True" }, line.Skip(2));
            });
        }

        [Fact]
        public void The_hoist_ID_written_reads_back()
        {
            WithMpcHoist((state, product) =>
            {
                var settings = product.GetFeature<ISettingsMpc>();
                settings.SetHoistId("WARD 7 ROOM 2");
                Assert.Equal("WARD 7 ROOM 2", settings.GetHoistId());
            });
        }

        [Fact]
        public void A_hoist_that_does_not_keep_the_written_counters_fails_with_DataWriteException()
        {
            WithMpcHoist((state, product) =>
            {
                state.KeepsServiceCounters = false;
                var before = state.ServiceCounters.ToArray();
                Assert.Throws<DataWriteException>(() => product.GetFeature<IStatistics>()
                    .SetHoistServiceCounters(new Dictionary<ServiceCounters, uint> { { ServiceCounters.StrapChanged, 0 } }));
                Assert.Equal(before, state.ServiceCounters);
            });
        }
    }
}
