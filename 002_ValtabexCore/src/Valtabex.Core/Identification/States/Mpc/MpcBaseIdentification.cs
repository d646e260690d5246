/*
 * Builds the Product for an MPC-platform hoist. It queries the leader board, and for a twin hoist
 * the follower board, then adds one module for each detected board, motor driver, hand control and
 * WiFi module. Hardware presence comes from GetMpcHardwareInfoResponse and the expected setup from
 * GetHoistSettingsResponse. Where the two disagree, the module is still added but carries an
 * MpcInvalidHardwareConfiguration error, so the problem is reported through the module and
 * identification continues. Once the product is stored in Context.Product, the protocol version of
 * each MPC module decides whether MpcFullIdentification runs next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Valtabex.Core.Enums;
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
using Valtabex.Core.Modules.MpcPlatform.WiFi;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Hoist.ThirdGen;
using IdentificationType = Valtabex.Core.Enums.IdentificationType;

// ReSharper disable once CheckNamespace
namespace Valtabex.Core.Identification.States.Mpc
{
    internal class MpcBaseIdentification : IdentificationState
    {
        /// <summary>
        /// Reply timeout for the follower queries; a follower that does not answer within it makes
        /// the hoist be treated as single.
        /// </summary>
        private const int TimeoutMsIdentification = 200;
        /// <summary>
        /// Timeout for the hand control probe, which is sent with 2 attempts before the hand
        /// control is treated as absent.
        /// </summary>
        private const int TimeoutMsHandControl = 300;

        public override IReadOnlyList<IdentificationState> PossibleNextStates => new List<IdentificationState>
        {
            new MpcFullIdentification(),
        };

        /// <summary>
        /// Queries run in a fixed order: leader settings and hardware info, follower data, hand
        /// control, then WiFi settings. The leader and WiFi queries set no timeout and have no
        /// catch, so their failures propagate to the caller; only follower and hand control
        /// failures are absorbed.
        /// </summary>
        protected override Type RunAndGetTypeOfNext()
        {
            var addressForMpcFeatures = Valtabex.Message.Enums.DestinationAddress.Mpc_Leader;

            var stopWatch = new Stopwatch();
            stopWatch.Start();

            RequestMessage requestMessage;
            requestMessage = new GetHoistSettingsMessage(addressForMpcFeatures);
            // The hoist type in these settings fixes the product type, and the Twin flag is the
            // claimed setup that the later checks compare against.
            var hoistSettings = (GetHoistSettingsResponse)Context.Link.Send(requestMessage);

            var product = new Model.Product(hoistSettings.Type, LiftGeneration.Mpc) { Link = Context.Link };

            requestMessage = new GetMpcHardwareInfoMessage(addressForMpcFeatures);
            var mpcHardwareInfo = (GetMpcHardwareInfoResponse)Context.Link.Send(requestMessage);

            // Starts as the claimed twin flag and is cleared below if the follower does not
            // answer, so from then on it means the follower actually replied.
            var twinHoist = hoistSettings.Twin;

            // Edgecase when twin hoist not properly connected can be, that hoist settings say twin,
            // but hardware info says single
            GetHoistSettingsResponse twinHoistSettings = null;
            GetMpcHardwareInfoResponse twinMpcHardwareInfo = null;
            if (twinHoist)
            {
                // Both follower replies are needed. If either fails, twinHoist becomes false and
                // the follower block further down is skipped, so a partly filled twinHoistSettings
                // is never read.
                try
                {
                    const DestinationAddress followerAddress = DestinationAddress.Mpc_Follower;
                    requestMessage = new GetHoistSettingsMessage(followerAddress)
                        .SetTime(TimeoutMsIdentification);
                    twinHoistSettings = (GetHoistSettingsResponse)Context.Link.Send(requestMessage);
                    requestMessage = new GetMpcHardwareInfoMessage(followerAddress)
                        .SetTime(TimeoutMsIdentification);
                    twinMpcHardwareInfo = (GetMpcHardwareInfoResponse)Context.Link.Send(requestMessage);
                }
                catch (Exception)
                {
                    // Example: settings say Twin=true but the follower is silent, so twinHoist
                    // becomes false while hoistSettings.Twin stays true, and the board-type checks
                    // below record an inconsistency.
                    twinHoist = false;
                }
            }

            // Presence probe: a reply that passes the cast adds HandControlV2, while a timeout or
            // a failed cast lands in the catch and leaves the product without it.
            try
            {
                // Hand control v2
                requestMessage = new GetVersionMessage(DestinationAddress.Basic_Hand_Control)
                    .SetTime(TimeoutMsHandControl)
                    .SetAttempts(2);
                _ = (GetVersionResponse)Context.Link.Send(requestMessage);
                product.AddModule(new HandControlV2());
            }
            catch
            {
                // ignored
            }

            // Board type picks the leader MPC module; a value not listed here adds none and
            // identification continues.
            switch (mpcHardwareInfo.MpcBoardType)
            {
                case MpcBoardType.MPC_BOARD_TYPE_BASIC:
                    var leaderMpcBasic = new LeaderMpcBasic();
                    // twinHoist can only drop from the claimed value, so on basic and single
                    // boards the only possible mismatch is settings claiming twin while the
                    // follower stayed silent.
                    if (hoistSettings.Twin != twinHoist)
                    {
                        leaderMpcBasic.AddError(new MpcInvalidHardwareConfiguration(
                            $"Inconsistency between hoistSettings.Twin ({twinHoist}) " +
                            $"and Mpc board type ({mpcHardwareInfo.MpcBoardType})")
                        );
                    }

                    product.AddModule(leaderMpcBasic);
                    break;
                case MpcBoardType.MPC_BOARD_TYPE_ADVANCED_SINGLE:
                    var leaderMpcAdvanced = new LeaderMpcAdvanced();
                    if (hoistSettings.Twin != twinHoist)
                    {
                        leaderMpcAdvanced.AddError(new MpcInvalidHardwareConfiguration(
                            $"Inconsistency between hoistSettings.Twin ({twinHoist}) " +
                            $"and Mpc board type ({mpcHardwareInfo.MpcBoardType})")
                        );
                    }

                    product.AddModule(leaderMpcAdvanced);
                    break;
                // On a twin leader board, FollowerMpcAdvanced is added even when the follower did
                // not answer, and the error is recorded on the LeaderMpcAdvanced instance.
                case MpcBoardType.MPC_BOARD_TYPE_ADVANCED_LEADER:
                    var followerMpcAdvanced = new LeaderMpcAdvanced();
                    if (!twinHoist)
                    {
                        followerMpcAdvanced.AddError(new MpcInvalidHardwareConfiguration(
                            $"Inconsistency between hoistSettings.Twin ({twinHoist}) " +
                            $"and hardwareInfo.MpcBoardType ({mpcHardwareInfo.MpcBoardType})")
                        );
                    }

                    product.AddModule(followerMpcAdvanced);
                    product.AddModule(new FollowerMpcAdvanced());
                    break;
                // All of these queries go to the leader address, so a follower board type in the
                // reply aborts identification with an exception.
                case MpcBoardType.MPC_BOARD_TYPE_ADVANCED_FOLLOWER:
                    throw new Exception("Should not be possible");
            }

            if (mpcHardwareInfo.MdAdvanced1Present)
            {
                product.AddModule(new LeaderMdAdvanced1());
            }

            if (mpcHardwareInfo.MdAdvanced2Present)
            {
                var leaderMdAdvanced2 = new LeaderMdAdvanced2();
                // A second advanced driver requires DualMotor in the settings; otherwise it is
                // added with an error.
                if (!hoistSettings.DualMotor)
                {
                    leaderMdAdvanced2.AddError(new MpcInvalidHardwareConfiguration(
                        $"Inconsistency between hoistSettings.DualMotor ({hoistSettings.DualMotor}) " +
                        $"and hardwareInfo.MdAdvanced2Present ({mpcHardwareInfo.MdAdvanced2Present})")
                    );
                }

                product.AddModule(leaderMdAdvanced2);
            }

            if (mpcHardwareInfo.MdBasicPresent)
            {
                var leaderMdBasic = new LeaderMdBasic();
                // A basic driver on the leader is flagged only when the follower actually
                // answered.
                if (twinHoist)
                {
                    leaderMdBasic.AddError(new MpcInvalidHardwareConfiguration(
                        "LeaderMdBasic should not be present on leader on Twin hoist"));
                }
                product.AddModule(leaderMdBasic);
            }

            // Runs only when both follower replies arrived, so twinMpcHardwareInfo and
            // twinHoistSettings are set here.
            if (twinHoist)
            {
                if (twinMpcHardwareInfo.MdAdvanced1Present)
                {
                    product.AddModule(new FollowerMdAdvanced1());
                }

                if (twinMpcHardwareInfo.MdAdvanced2Present)
                {
                    var followerMdAdvanced2 = new FollowerMdAdvanced2();
                    if (!twinHoistSettings.DualMotor)
                    {
                        followerMdAdvanced2.AddError(new MpcInvalidHardwareConfiguration(
                            $"Inconsistency between hoistSettings.DualMotor ({twinHoistSettings.DualMotor}) " +
                            $"and hardwareInfo.MdAdvanced2Present ({twinMpcHardwareInfo.MdAdvanced2Present})")
                        );
                    }

                    product.AddModule(followerMdAdvanced2);
                }

                // A basic driver is never valid on the follower, so it is always added together
                // with an error.
                if (twinMpcHardwareInfo.MdBasicPresent)
                {
                    var followerMdBasic = new FollowerMdBasic();
                    followerMdBasic.AddError(new MpcInvalidHardwareConfiguration(
                        "FollowerMdBasic should not be present on follower"));
                    product.AddModule(followerMdBasic);
                }
            }

            // WiFi settings are read only for the two advanced board types that get
            // LeaderMpcAdvanced.
            if (mpcHardwareInfo.MpcBoardType == MpcBoardType.MPC_BOARD_TYPE_ADVANCED_SINGLE ||
                mpcHardwareInfo.MpcBoardType == MpcBoardType.MPC_BOARD_TYPE_ADVANCED_LEADER)
            {
                requestMessage = new GetWifiSettingsMessage(addressForMpcFeatures);
                var wifiSettings = (GetWifiSettingsResponse)Context.Link.Send(requestMessage);
                if (wifiSettings.Enabled)
                {
                    product.AddModule(new WiFi());
                }
            }

            stopWatch.Stop();
            Trace.WriteLine(
                $"{GetType()} took {stopWatch.ElapsedMilliseconds} milliseconds.");

            // Must be set before VerifyProtocolVersion, which reads the MPC modules from
            // Context.Product.
            Context.Product = product;

            // The check also runs for Basic identification, so version errors reach the modules in
            // both modes.
            var okProtocolVersion = VerifyProtocolVersion();
            // Null ends identification: either a Basic request or a version mismatch on any MPC
            // module stops the feature stage from running.
            if (Context.IdentificationType == IdentificationType.Basic || !okProtocolVersion)
            {
                return null;
            }

            return typeof(MpcFullIdentification);
        }

        /// <summary>
        /// Queries each MPC module at its own address and compares the reply with
        /// MpcProtocolVersion.SupportedVersion. Every module is checked even after a mismatch, so
        /// each mismatching module gets its own error. The result is false if any module differed
        /// and true when there are no MPC modules at all.
        /// </summary>
        private bool VerifyProtocolVersion()
        {
            var okVersion = true;
            var mpcModules = Context.Product.GetMpcModules();
            foreach (var mpcModule in mpcModules)
            {
                var requestMessage = new GetProtocolVersionMessage(mpcModule.Address);
                var protocolVersionResponse = (GetProtocolVersionResponse)Context.Link.Send(requestMessage);
                var seenVersion = new MpcProtocolVersion(
                    protocolVersionResponse.Major,
                    protocolVersionResponse.Minor,
                    protocolVersionResponse.Revision);

                // Any version that is not equal to the supported one is a mismatch; IsNewer only
                // picks which of the two error types is attached.
                if (!seenVersion.Equals(MpcProtocolVersion.SupportedVersion))
                {
                    if (MpcProtocolVersion.SupportedVersion.IsNewer(seenVersion))
                    {
                        mpcModule.AddError(new MpcHoistProtocolTooNew(
                            $"Hoist protocol on {mpcModule.Address} is newer than this program. " +
                            $"Version seen: {seenVersion} / version supported: {MpcProtocolVersion.SupportedVersion}")
                        );
                    }
                    else
                    {
                        mpcModule.AddError(new MpcHoistProtocolTooOld(
                            $"Hoist protocol on {mpcModule.Address} is older than this program. " +
                            $"Version seen: {seenVersion} / version supported: {MpcProtocolVersion.SupportedVersion}")
                        );
                    }

                    okVersion = false;
                }
            }

            return okVersion;
        }
    }
}
