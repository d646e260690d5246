/*
 * Second MPC identification stage, which adds features to the product that the previous state
 * built from leader settings. Five features are always added. Scale, CLM with lift log, WiFi with
 * WiFi log, and trainer with trainer log depend on the leader's reported settings and on which MPC
 * module is present. Each optional query has a 200 ms timeout, and a failed query leaves its
 * feature out instead of aborting. Setups the hardware cannot support are recorded as
 * MpcInvalidHardwareConfiguration errors on the module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
using Valtabex.Core.ModuleErrors.MpcPlatform;
using Valtabex.Core.Modules.MpcPlatform.Md;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;

// ReSharper disable once CheckNamespace
namespace Valtabex.Core.Identification.States.Mpc
{
    /// <summary>
    /// Final state: it lists no next states and its run always returns null, which ends the
    /// identification sequence.
    /// </summary>
    internal class MpcFullIdentification : IdentificationState
    {
        private const int TimeoutMsIdentification = 200;

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>();

        /// <summary>
        /// Relies on Context.Product already holding the modules from the previous state, because
        /// the HasModule and GetModule checks below decide each feature.
        /// </summary>
        protected override Type RunAndGetTypeOfNext()
        {
            var addressForMpcFeatures = Valtabex.Message.Enums.DestinationAddress.Mpc_Leader;

            var stopWatch = new Stopwatch();
            stopWatch.Start();

            Context.Product.AddFeature<ISettingsMpc>(new SettingsMpc());
            Context.Product.AddFeature<IBattery>(new BatteryMpc());
            Context.Product.AddFeature<IErrorLog>(new ErrorLogMpc());
            Context.Product.AddFeature<INotificationStatusMpcSc>(new NotificationStatusMpc());
            Context.Product.AddFeature<IStatistics>(new StatisticsMpc());

            GetScaleSettingsResponse scaleSettings;
            try
            {
                RequestMessage requestMessage;
                requestMessage = new GetScaleSettingsMessage(addressForMpcFeatures).SetTime(TimeoutMsIdentification);
                scaleSettings = (GetScaleSettingsResponse)Context.Link.Send(requestMessage);
            }
            catch (Exception)
            {
                // A fallback reply with SCALE_TYPE_NONE makes a failed query behave exactly like a
                // hoist without a scale.
                scaleSettings = new GetScaleSettingsResponse(
                    addressForMpcFeatures,
                    SourceAddress.Service_PC,
                    ScaleType.SCALE_TYPE_NONE,
                    uint.MaxValue);
            }

            // On LeaderMpcBasic the scale is flagged as invalid, yet the feature is still added,
            // unlike CLM and trainer below.
            if (scaleSettings.ScaleType != ScaleType.SCALE_TYPE_NONE)
            {
                if (Context.Product.HasModule<LeaderMpcBasic>())
                {
                    Context.Product.GetModule<LeaderMpcBasic>().AddError(new MpcInvalidHardwareConfiguration(
                        "Scale not possible on LeaderMpcBasic"));
                }

                Context.Product.AddFeature<IScale>(new ScaleMpc(Context.Product));
            }

            GetHorizontalSettingsResponse horizontalSettings;
            try
            {
                RequestMessage requestMessage;
                requestMessage = new GetHorizontalSettingsMessage(addressForMpcFeatures).SetTime(TimeoutMsIdentification);
                horizontalSettings = (GetHorizontalSettingsResponse)Context.Link.Send(requestMessage);
            }
            catch
            {
                // The fallback has Enabled set to false, so a failed query skips the horizontal
                // check.
                horizontalSettings = new GetHorizontalSettingsResponse(
                    DestinationAddress.Service_PC,
                    SourceAddress.Mpc_Leader,
                    0,
                    false,
                    0);
            }

            // A horizontal drive needs LeaderMdBasic. Without it, the error goes on the first
            // leader MPC module found; this step adds no feature.
            if (horizontalSettings.Enabled && !Context.Product.HasModule<LeaderMdBasic>())
            {
                // At this point, MPC Base & MD Basic absence reveal themselves. 
                var mpcOrLeaderMpcAdvanced = Context.Product.GetAllModules<Modules.MpcPlatform.Mpc.Mpc>()
                    .FirstOrDefault(o => o is LeaderMpcAdvanced || o is LeaderMpcBasic);
                mpcOrLeaderMpcAdvanced.AddError(new MpcInvalidHardwareConfiguration(
                    "Horizontal motor not possible without a Md Basic module"));
            }

            try
            {
                RequestMessage requestMessage;
                requestMessage = new GetClmSettingsMessage(addressForMpcFeatures).SetTime(TimeoutMsIdentification);
                var clmSettings = (GetClmSettingsResponse)Context.Link.Send(requestMessage);
                // Enabled CLM adds two features unless the leader is basic, in which case the
                // leader gets an error instead; a failed query adds nothing.
                if (clmSettings.Enabled)
                {
                    if (Context.Product.HasModule<LeaderMpcBasic>())
                    {
                        Context.Product.GetModule<LeaderMpcBasic>().AddError(new MpcInvalidHardwareConfiguration(
                            "CLM not possible on LeaderMpcBasic"));
                    }
                    else
                    {
                        Context.Product.AddFeature<IClm>(new ClmMpc());
                        Context.Product.AddFeature<ILiftLogMpc>(new LiftLogMpc());
                    }
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                RequestMessage requestMessage;
                requestMessage = new GetWifiSettingsMessage(addressForMpcFeatures).SetTime(TimeoutMsIdentification);
                var hoistWifiSettings = (GetWifiSettingsResponse)Context.Link.Send(requestMessage);
                var seenEnabledWiFi = hoistWifiSettings.Enabled;
                // WiFi features need LeaderMpcAdvanced, which the previous state adds for the
                // single and leader advanced boards.
                if (Context.Product.HasModule<LeaderMpcAdvanced>() && seenEnabledWiFi)
                {
                    Context.Product.AddFeature<IWiFiMpc>(new WiFiMpc());
                    Context.Product.AddFeature<IWiFiLog>(new WiFiLogMpc());
                }

                // Checked on its own so that a basic leader with WiFi enabled is flagged, even
                // though no WiFi feature is added.
                if (seenEnabledWiFi && Context.Product.HasModule<LeaderMpcBasic>())
                {
                    Context.Product.GetModule<LeaderMpcBasic>().AddError(new MpcInvalidHardwareConfiguration(
                        "Wifi not possible on LeaderMpcBasic"));
                }
            }
            catch
            {
                // ignored
            }

            try
            {
                RequestMessage requestMessage;
                requestMessage = new GetTrainerSettingsMessage(addressForMpcFeatures).SetTime(TimeoutMsIdentification);
                var trainerSettings = (GetTrainerSettingsResponse)Context.Link.Send(requestMessage);
                // Same pattern as CLM: a basic leader gets an error, and any other leader gets the
                // trainer and trainer log features.
                if (trainerSettings.Enabled)
                {
                    if (Context.Product.HasModule<LeaderMpcBasic>())
                    {
                        Context.Product.GetModule<LeaderMpcBasic>().AddError(new MpcInvalidHardwareConfiguration(
                            "Trainer not possible on LeaderMpcBasic"));
                    }
                    else
                    {
                        Context.Product.AddFeature<ITrainer>(new TrainerMpc());
                        Context.Product.AddFeature<ITrainerLog>(new TrainerLogMpc());
                    }
                }
            }
            catch
            {
                // ignored
            }

            stopWatch.Stop();
            // The elapsed time goes only to Trace listeners.
            Trace.WriteLine(
                $"{GetType()} took {stopWatch.ElapsedMilliseconds} milliseconds.");

            return null;
        }
    }
}
