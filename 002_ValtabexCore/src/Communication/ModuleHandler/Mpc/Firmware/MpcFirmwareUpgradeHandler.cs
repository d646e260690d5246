/*
 * Upgrades firmware on the modules of a hoist product from a bundle keyed by firmware platform.
 * UpgradeFirmware calls IdentifyHoist to fill the fields holding the leader and follower MPC, the
 * WiFi, MD and hand-control modules. It handles the hand control first and then the leader MPC,
 * and after each upgrade it runs a forced re-identification that refreshes those fields. MD, WiFi
 * and follower MPC are only checked and flagged in a first pass, then uploaded and updated in a
 * second pass that ends by rebooting follower and leader. When a digital hand control exists,
 * UploadFirmware puts it into bootloader mode through SetHcInBootloader before every upload and
 * calls ExitBootloader afterwards; UpdateFirmware then triggers the module's own update. Progress
 * and skipped modules are reported through the optional event handler.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpgrade;
using Valtabex.Core.Identification;
using Valtabex.Core.Modules;
using Valtabex.Core.Modules.MpcPlatform;
using Valtabex.Core.Modules.MpcPlatform.Md;
using Valtabex.Core.Modules.MpcPlatform.Mpc;
using Valtabex.Core.Modules.MpcPlatform.WiFi;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using Valtabex.Core.Model;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.Mpc;
using System;
using System.Collections.Generic;
using System.Threading;
using Valtabex.Core.ModuleErrors.ThirdGen;

namespace Valtabex.Core.ModuleHandler.Mpc.Firmware
{
    internal class MpcFirmwareUpgradeHandler
    {
        /// <summary>
        /// Milliseconds slept after the final leader reboot at the end of the second upgrade pass.
        /// </summary>
        private const int TWIN_SYNC_DELAY = 500;

        /// <summary>
        /// Replaced by IdentifyHoist whenever it runs a full identification; the module fields
        /// below are re-read from it on every IdentifyHoist call.
        /// </summary>
        private Product product;
        private Core.Modules.MpcPlatform.Mpc.MpcBase mpcLeader;
        private Core.Modules.MpcPlatform.Mpc.MpcBase mpcFollower;
        private IReadOnlyList<Core.Modules.MpcPlatform.WiFi.WiFi> wiFiBoards;
        private IReadOnlyList<Md> mdBoards;
        private IReadOnlyList<HandControl> hcs;
        /// <summary>
        /// First hand control found, set only when one exists; UploadFirmware and SetHcInBootloader
        /// act on it, and while it is null the call to ExitBootloader is skipped.
        /// </summary>
        private HandControl hcModule;
        public MpcFirmwareUpgradeHandler()
        {

        }

        /// <summary>
        /// Returns true if any upload or update ran. forceUpgrade upgrades every platform in the
        /// bundle regardless of version; forceWiFiUpgrade lets an advanced leader without a WiFi
        /// board get WiFi enabled for the upgrade; setAsTwin rewrites the leader's hoist settings
        /// with the final flag true. Throws FirmwareUpgradeException on a null bundle, a failed
        /// hand-control version read, or no product after re-identification.
        /// </summary>
        public bool UpgradeFirmware(Dictionary<FirmwarePlatform, FirmwareContainer> firmwareBundle,
            FirmwareUpgradeEventHandler eventHandler = null, bool forceUpgrade = false, bool forceWiFiUpgrade = false,
            Product identifiedProduct = null, bool setAsTwin = false)
        {
            var upgraded = false;

            if (firmwareBundle == null)
            {
                throw new FirmwareUpgradeException(DestinationAddress.Mpc_Leader, "Firmware bundle is null, critical error.");
            }
            // A supplied product skips the first full identification, because IdentifyHoist only
            // identifies when product is null or forced.
            if (identifiedProduct != null)
                product = identifiedProduct;
            IdentifyHoist();
            //From original config, not current firmware
            var hasLegacyHcModuleOrFirmware = !product.HasModule<HandControlV2>();
            // Also decides, for every later upload, whether UploadFirmware must first put the hand
            // control into bootloader mode.
            var hasDigitalHc = hcs.Count > 0;

            //HC MODULE
            SuperFirmwareVersion hcVersion = null;
            if (hasDigitalHc)
            {
                // No HandControlV2 in the product selects HoistHc, otherwise HoistHcV2. If the
                // bundle lacks that entry, the hand control is skipped without an event.
                var platform = hasLegacyHcModuleOrFirmware ? FirmwarePlatform.HoistHc : FirmwarePlatform.HoistHcV2;
                hcModule = hcs[0];
                if (firmwareBundle.ContainsKey(platform))
                {
                    // A missing-firmware error skips the version read, so hcVersion stays null and
                    // an upload follows. missingFw is passed as hcIsInBootloderMode, which stops
                    // UploadFirmware from calling SetHcInBootloader.
                    var missingFw = hcModule.HasError<ThirdGenMissingFirmwareError>();
                    if (!missingFw)
                    {
                        try
                        {
                            hcVersion = hcModule.GetFirmwareVersion();
                        } catch(Exception)
                        {
                            // Any failure reading the version aborts the whole upgrade with the
                            // hand control's address.
                            throw new FirmwareUpgradeException(hcModule.Address, "Unable to get version");
                        }
                    }

                    var container = firmwareBundle[platform];
                    // A null hcVersion always uploads; otherwise IsNewerFirmwareAvailable compares
                    // the installed version with the bundle version, unless forceUpgrade
                    // overrides.
                    if (hcVersion == null || SuperFirmwareVersion.IsNewerFirmwareAvailable(hcVersion, container.Version) || forceUpgrade)
                    {
                        // The hand control only gets an upload; unlike the MPC there is no
                        // UpdateFirmware step.
                        UploadFirmware(hcModule, container, hcVersion, hasDigitalHc, missingFw, eventHandler);
                        upgraded = true;
                        // Re-identification refreshes product and all module fields before the MPC
                        // step uses mpcLeader.
                        if (!IdentifyHoist(true))
                        {
                            throw new FirmwareUpgradeException(hcModule.Address, "No valid product found after " + hcModule.GetType().Name + " upgrade");
                        }
                    }
                    else if (eventHandler != null)
                    {
                        eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(hcModule, container.Version, hcVersion, FirmwareUpgradeStatus.UpgradeNotNeeded));
                    }
                }
            }



            //---MPC---
            var platformMpcLeader = FirmwarePlatform.HoistMpc;
            // Stays default when the bundle has no HoistMpc entry; the follower step reads it only
            // under that same key, so it is set by then.
            FirmwareContainer mpcLeaderContainer = default;
            SuperFirmwareVersion mpcLeaderVersion = null;
            if (firmwareBundle.ContainsKey(platformMpcLeader))
            {
                mpcLeaderContainer = firmwareBundle[platformMpcLeader];
                mpcLeaderVersion = mpcLeader.GetFirmwareVersion();
                if (SuperFirmwareVersion.IsNewerFirmwareAvailable(mpcLeaderVersion, mpcLeaderContainer.Version) || forceUpgrade)
                {
                    UploadFirmware(mpcLeader, mpcLeaderContainer, mpcLeaderVersion, hasDigitalHc, false, eventHandler);
                    // The leader is updated with reboot requested, then re-identified.
                    UpdateFirmware(mpcLeader, mpcLeaderContainer.Version, mpcLeaderVersion, eventHandler, true);
                    upgraded = true;
                    if (!IdentifyHoist(true))
                    {
                        throw new FirmwareUpgradeException(mpcLeader.Address, "No valid product found after " + mpcLeader.GetType().Name + " upgrade");
                    }
                }
                else if (eventHandler != null)
                {
                    eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(mpcLeader, mpcLeaderContainer.Version, mpcLeaderVersion, FirmwareUpgradeStatus.UpgradeNotNeeded));
                }
            }

            // Settings are read from the leader on every call but used only when setAsTwin is
            // true. They are then sent back with the existing values and a final true argument.
            var rawSettings = (GetHoistSettingsResponse)product.Link.Send(new GetHoistSettingsMessage(DestinationAddress.Mpc_Leader));
            if (setAsTwin)
            {
                product.Link.Send(new SetHoistSettingsMessage(DestinationAddress.Mpc_Leader, rawSettings.SwlKg, rawSettings.DualMotor, rawSettings.Type, rawSettings.StandbyTimeS, true));
                // Waits for the reboot to finish before re-identifying.
                product.GetModule<LeaderMpcAdvanced>().Reboot(wait: true);
                if (!IdentifyHoist(true))
                {
                    throw new FirmwareUpgradeException(mpcLeader.Address, "No valid product found after " + mpcLeader.GetType().Name + " upgrade");
                }
            }

            //First WiFi module if any
            Core.Modules.MpcPlatform.WiFi.WiFi wifi = wiFiBoards.Count > 0 ? wiFiBoards[0] : null;
            var rebootWifiAdded = false;
            // Applies only when forcing WiFi, no WiFi board was identified, the leader is
            // LeaderMpcAdvanced and the bundle holds WiFi firmware.
            if (forceWiFiUpgrade && wifi == null && mpcLeader is LeaderMpcAdvanced && firmwareBundle.ContainsKey(FirmwarePlatform.HoistWiFi))
            {
                // Builds a WiFi module object on the current product, enables WiFi on the leader
                // and reboots it. rebootWifiAdded makes the second pass switch WiFi off again.
                wifi = new Core.Modules.MpcPlatform.WiFi.WiFi();
                wifi.Product = product;
                ((LeaderMpcAdvanced)mpcLeader).SetWiFiSettings(new WiFiSettings(enabled: true));
                mpcLeader.Reboot(true);
                rebootWifiAdded = true;
            }

            // These flags collect the first pass; the second pass runs only if at least one is
            // set.
            bool mpcFollowerUpgrade = false;
            bool mdUpgrade = false;
            bool wifiUpgrade = false;

            //---MD---
            var mdPlatform = FirmwarePlatform.HoistMd;
            FirmwareContainer mdContainer = default;
            SuperFirmwareVersion mdVersion = null;
            if (firmwareBundle.ContainsKey(mdPlatform))
            {
                mdContainer = firmwareBundle[mdPlatform];
                // Each board gets its own comparison; boards needing firmware are flagged through
                // UpdateAvailable and the rest are reported as not needing an upgrade.
                foreach (var md in mdBoards)
                {
                    mdVersion = md.GetFirmwareVersion();
                    if (SuperFirmwareVersion.IsNewerFirmwareAvailable(mdVersion, mdContainer.Version) || forceUpgrade)
                    {
                        md.UpdateAvailable = true;
                        mdUpgrade = true;
                    }
                    else if (eventHandler != null)
                    {
                        eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(md, mdContainer.Version, mdVersion, FirmwareUpgradeStatus.UpgradeNotNeeded));
                    }
                }
            }

            //---WIFI---
            var wifiContainer = new FirmwareContainer();
            var wifiPlatform = FirmwarePlatform.HoistWiFi;
            SuperFirmwareVersion wifiVersion = null;
            if (firmwareBundle.ContainsKey(wifiPlatform))
            {
                wifiContainer = firmwareBundle[wifiPlatform];
                // Without a WiFi module, the WiFi entry is ignored and no event is raised.
                if (wifi != null)
                {
                    wifiVersion = wifi.GetFirmwareVersion();
                    if (SuperFirmwareVersion.IsNewerFirmwareAvailable(wifiVersion, wifiContainer.Version) || forceUpgrade)
                    {
                        wifi.UpdateAvailable = true;
                        wifiUpgrade = true;
                    }
                    else if (eventHandler != null)
                    {
                        eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(wifi, wifiContainer.Version, wifiVersion, FirmwareUpgradeStatus.UpgradeNotNeeded));
                    }
                }
            }

            SuperFirmwareVersion mpcFollowerVersion = null;
            //---MPC---
            if (mpcFollower != null && firmwareBundle.ContainsKey(FirmwarePlatform.HoistMpc))
            {
                mpcFollowerVersion = mpcFollower.GetFirmwareVersion();
                // The follower is compared against the leader's container, since both use the
                // HoistMpc platform.
                if (SuperFirmwareVersion.IsNewerFirmwareAvailable(mpcFollowerVersion, mpcLeaderContainer.Version) || forceUpgrade)
                {
                    mpcFollower.UpdateAvailable = true;
                    mpcFollowerUpgrade = true;
                }
                else if (eventHandler != null)
                {
                    eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(mpcFollower, mpcLeaderContainer.Version, mpcFollowerVersion, FirmwareUpgradeStatus.UpgradeNotNeeded));
                }
            }

            if (wifiUpgrade || mpcFollowerUpgrade || mdUpgrade)
            {
                if (mdUpgrade)
                {
                    // MD firmware is uploaded once, through the first board; then each flagged
                    // board gets its own UpdateFirmware call without a reboot. For example, with
                    // three boards of which two are flagged, this makes one upload and two
                    // updates.
                    UploadFirmware(mdBoards[0], mdContainer, mdBoards[0].GetFirmwareVersion(), hasDigitalHc, false, eventHandler);
                    foreach (var module in mdBoards)
                    {
                        if (module.UpdateAvailable)
                        {
                            UpdateFirmware(module, mdContainer.Version, module.GetFirmwareVersion(), eventHandler);
                            upgraded = true;
                        }
                    }
                }
                if (wifiUpgrade)
                {
                    UploadFirmware(wifi, wifiContainer, wifiVersion, hasDigitalHc, false, eventHandler);
                    UpdateFirmware(wifi, wifiContainer.Version, wifiVersion, eventHandler);
                    upgraded = true;
                }
                if (mpcFollowerUpgrade)
                {
                    UploadFirmware(mpcFollower, mpcLeaderContainer, mpcFollowerVersion, hasDigitalHc, false, eventHandler);
                    UpdateFirmware(mpcFollower, mpcLeaderContainer.Version, mpcFollowerVersion, eventHandler, true);
                    upgraded = true;
                }

                // WiFi is switched off again only after all uploads, and only when this run
                // enabled it.
                if (rebootWifiAdded)
                {
                    ((LeaderMpcAdvanced)mpcLeader).SetWiFiSettings(new WiFiSettings(enabled: false));
                }

                // An upgraded follower is rebooted twice; otherwise it is rebooted once, waiting
                // for it to come back.
                if (mpcFollower != null)
                {
                    if (mpcFollowerUpgrade)
                    {
                        mpcFollower.Reboot(true);
                    }
                    mpcFollower.Reboot(wait: true);
                }

                // The leader reboots last, followed by TWIN_SYNC_DELAY.
                mpcLeader.Reboot(true);
                Thread.Sleep(TWIN_SYNC_DELAY);
            }
            return upgraded;
        }

        /// <summary>
        /// Wraps module.UpdateModule between UpdateStarted and UpdateFinished (progress 100)
        /// events. If UpdateModule throws, the exception propagates and no finished event is
        /// raised.
        /// </summary>
        private void UpdateFirmware(MpcGenModule module, SuperFirmwareVersion toVersion, SuperFirmwareVersion fromVersion,
            FirmwareUpgradeEventHandler eventHandler, bool reboot = false)
        {
            if (eventHandler != null)
            {
                eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(module, toVersion, fromVersion, FirmwareUpgradeStatus.UpdateStarted));
            }
            module.UpdateModule(reboot);
            if (eventHandler != null)
            {
                eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(module, toVersion, fromVersion, FirmwareUpgradeStatus.UpdateFinished, 100));
            }
        }


        /// <summary>
        /// Raises UploadStarted and UploadFinished around the transfer. The hand control is put
        /// into bootloader mode before the transfer and told to exit afterwards.
        /// </summary>
        private void UploadFirmware(Module module, FirmwareContainer toFirmware, SuperFirmwareVersion fromFirmware, 
            bool hasDigitalHc, bool hcIsInBootloderMode,
            FirmwareUpgradeEventHandler eventHandler)
        {
            if (eventHandler != null)
            {
                eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(module, toFirmware.Version, fromFirmware, FirmwareUpgradeStatus.UploadStarted));
            }

            // Example: with a digital hand control and hcIsInBootloderMode false,
            // SetHcInBootloader runs, and a false result aborts with the Basic_Hand_Control
            // address.
            if (hasDigitalHc && !hcIsInBootloderMode)
            {
                var success = SetHcInBootloader();
                if (!success)
                {
                    throw new FirmwareUpgradeException(DestinationAddress.Basic_Hand_Control, "Unable to set HC in bootloader mode");
                }
            }

            // ThirdGenModule uses its own upload. Any other module is cast to MpcGenModule and
            // writes to its FirmwareArea, so other module types would throw InvalidCastException.
            if (module is ThirdGenModule)
            {
                //ThirdGenModule now has a built-in method for uploading firmware
                ((ThirdGenModule)module).UploadFirmware(toFirmware, fromFirmware, eventHandler);
            }
            else
            {
                ((MpcGenModule)module).UploadFirmware(toFirmware, fromFirmware, ((MpcGenModule)module).FirmwareArea, eventHandler);
            }
            // Runs after every upload while a hand control exists, including the hand control's
            // own upload.
            hcModule?.ExitBootloader();
            
            if (eventHandler != null)
            {
                eventHandler.Invoke(this, new FirmwareUpgradeEventArgs(module, toFirmware.Version, fromFirmware, FirmwareUpgradeStatus.UploadFinished, 100));
            }
        }

        /// <summary>
        /// Identifies the product when required, then repopulates every module field from it. The
        /// leader checks go in order and the first module type found wins.
        /// </summary>
        private bool IdentifyHoist(bool forceIdentify = false)
        {
            IdentificationResult result = null;
            // A full identification runs when no product is held or when forceIdentify is set;
            // otherwise the held product is reused.
            if (product == null | forceIdentify)
            {
                result = ProductHandler.Identify(IdentificationType.Full);
                product = result.Product;
            }

            //Find MPC
            if (product.HasModule<MpcBase>())
            {
                mpcLeader = product.GetModule<MpcBase>();
            }
            else if (product.HasModule<LeaderMpcBase>())
            {
                mpcLeader = product.GetModule<LeaderMpcBase>();
            }
            else if (product.HasModule<LeaderMpcAdvanced>())
            {
                mpcLeader = product.GetModule<LeaderMpcAdvanced>();
            }
            else if (product.HasModule<LeaderMpcBasic>())
            {
                mpcLeader = product.GetModule<LeaderMpcBasic>();
            }
            else
            {
                mpcLeader = null;
            }
            // Only FollowerMpcAdvanced counts as a follower; anything else leaves it null.
            mpcFollower = product.HasModule<FollowerMpcAdvanced>() ? product.GetModule<FollowerMpcAdvanced>() : null;
            wiFiBoards = product.GetAllModules<Core.Modules.MpcPlatform.WiFi.WiFi>();
            mdBoards = product.GetAllModules<Md>();
            hcs = product.GetAllModules<HandControl>();

            // True when no identification ran; after one, true only when the outcome is
            // ProductFound. product has already been replaced with result.Product either way.
            return result == null || result.Outcome == IdentificationOutcome.ProductFound;
        }

        /// <summary>
        /// Returns the hand control's EnterBootloader result, or false if sending the message or
        /// entering the bootloader throws.
        /// </summary>
        private bool SetHcInBootloader()
        {
            try
            {
                //MPC will reset when setting in bootloader mode
                hcModule.Link.Send(new SetHcBootloaderActiveMessage(DestinationAddress.Mpc_Leader, true));
                // Waits one second between the bootloader message and EnterBootloader.
                Thread.Sleep(1000);
                return hcModule.EnterBootloader();
            }
            catch
            { //HC reset doesn't return message
                return false;
            }
        }
    }
}
