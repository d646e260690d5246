/*
 * Upgrades firmware on the third-generation modules of a product from a bundle keyed by firmware
 * platform. UpgradeFirmware first resolves the product (a passed product, the one already held, or
 * a fresh full identification in IdentifyHoist). It then reads every module's current version
 * before switching the product into the bootloader. A second pass maps each module to a platform
 * with GetFirmwarePlatform and uploads through UploadFirmware when the bundle holds a newer image
 * or the caller forces it, reporting through the optional event handler. The product field
 * persists between calls, so later calls reuse it.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpgrade;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Modules.ThirdGen.AuxModule;
using Valtabex.Core.Modules.ThirdGen.Communication;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen.HandControl;
using System.Collections.Generic;
using System;
using Valtabex.Core.ModuleErrors;
using Valtabex.Core.ModuleErrors.ThirdGen;
using Valtabex.Core.ModuleFlags.ThirdGen;
using Valtabex.Core.Enums;
using Valtabex.Core.Identification;
using Valtabex.Message.Enums;

namespace Valtabex.Core.ModuleHandler.ThirdGen.Firmware
{
    class ThirdGenFirmwareUpgradeHandler  {
        /// <summary>
        /// Set from the caller's identifiedProduct or by IdentifyHoist. It is kept across calls, so
        /// identification runs only while it is still null.
        /// </summary>
        private Product product;
        private IReadOnlyList<ThirdGenModule> allModules;
        private IReadOnlyList<HandControl> hcs;

        public ThirdGenFirmwareUpgradeHandler() {
        }

        /// <summary>
        /// Returns true when at least one module received an upload. floorLifter only changes the
        /// image chosen for leader motor safety 1 and leader aux modules. Throws
        /// FirmwareUpgradeException for a null bundle or for a module whose version cannot be read.
        /// </summary>
        public bool UpgradeFirmware(Dictionary<FirmwarePlatform, FirmwareContainer> firmwareBundle, FirmwareUpgradeEventHandler eventHandler = null, bool forceUpgrade = false, Product identifiedProduct = null, bool floorLifter = false) {
            //Flag if something is actually upgraded
            bool anyUpload = false;
            SuperFirmwareVersion firmwareVersion;

            if (firmwareBundle == null) {
                throw new FirmwareUpgradeException(DestinationAddress.Basic_Hand_Control, "Firmware bundle is null, critical error.");
            }

            if (identifiedProduct != null) {
                 product = identifiedProduct;
            }

            // Must run before both loops because it fills allModules from the product; its boolean
            // result is not used here.
            IdentifyHoist();

            var version = new Dictionary<DestinationAddress, SuperFirmwareVersion>();
            foreach (var module in allModules) {
                // A module with missing firmware gets a null version. In the second pass that null
                // counts as needing an upload, unless the module is legacy.
                if (module.HasError<ThirdGenMissingFirmwareError>()) {
                    // Dictionary.Add throws if two modules report the same address.
                    version.Add(module.Address, null);
                }
                else {
                    try {
                        firmwareVersion = module.GetFirmwareVersion();
                        version.Add(module.Address, firmwareVersion);
                    }
                    catch {
                        // Any failure while reading a version aborts the whole upgrade before the
                        // bootloader is entered, and the exception carries that module's address.
                        throw new FirmwareUpgradeException(module.Address, "Unable to get version");
                    }
                }
            }

            // Every version read is finished before this point, and every upload in the next loop
            // happens after it.
            product.EnterBootloaderThirdGen();

            foreach (var module in allModules) {
                // Modules whose platform has no image in the bundle, or that carry
                // ModuleMissingError, are skipped silently with no event.
                if (firmwareBundle.ContainsKey(GetFirmwarePlatform(module, floorLifter)) && !module.HasError<ModuleMissingError>()) {
                    // Every module in allModules got an entry in the first loop, so this lookup
                    // finds the address.
                    firmwareVersion = version[module.Address];
                    var firmware = GetFirmwarePlatform(module, floorLifter);
                    FirmwareContainer dat = firmwareBundle[firmware];

                    //Legacy handling
                    if (!module.HasFlag<LegacyCommModuleFlag>()) {
                        // A null version short-circuits past IsNewerFirmwareAvailable. The single
                        // | still evaluates the version check when forceUpgrade is true. Examples:
                        // null version leads to upload; a newer bundle version leads to upload; an
                        // equal version with forceUpgrade false leads to no upload.
                        if ((firmwareVersion == null ||
                        SuperFirmwareVersion.IsNewerFirmwareAvailable(firmwareVersion, dat.Version)) |
                        forceUpgrade) {
                            UploadFirmware(module, dat,
                                firmwareVersion, eventHandler);

                            anyUpload = true;

                            // Skips the UpgradeNotNeeded event for a module that was just
                            // uploaded.
                            continue;
                        }
                    }
                    if (eventHandler != null)
                        eventHandler(this, new FirmwareUpgradeEventArgs(module, dat.Version,
                        firmwareVersion, FirmwareUpgradeStatus.UpgradeNotNeeded, 0));
                }
            }
            product.ExitBooloaderThirdGen();

            return anyUpload;
        }

        /// <summary>
        /// Wraps module.UploadFirmware with an UploadStarted event at 0 and an UploadFinished event
        /// at 100. The finished event is raised only if the module call returns without throwing.
        /// The handler is also handed to the module's own upload call.
        /// </summary>
        private void UploadFirmware(ThirdGenModule module, FirmwareContainer toFirmware, SuperFirmwareVersion fromFirmware, FirmwareUpgradeEventHandler eventHandler) {
            if (eventHandler != null)
                eventHandler(this, new FirmwareUpgradeEventArgs(module, toFirmware.Version,
                    fromFirmware, FirmwareUpgradeStatus.UploadStarted, 0));

            module.UploadFirmware(toFirmware, fromFirmware, eventHandler);

            if (eventHandler != null)
                eventHandler(this, new FirmwareUpgradeEventArgs(module, toFirmware.Version,
                    fromFirmware, FirmwareUpgradeStatus.UploadFinished, 100));
        }

        /// <summary>
        /// Runs a full identification only when no product is held, then loads the module lists
        /// from the product. Returns true when an existing product was used or when identification
        /// reported ProductFound.
        /// </summary>
        private bool IdentifyHoist() {
            IdentificationResult result = null;
            if (product == null) {
                result = ProductHandler.Identify(IdentificationType.Full, null);
                product = result.Product;
            }

            allModules = product.GetAllModules<ThirdGenModule>();
            hcs = product.GetAllModules<HandControl>();

            return result == null || result.Outcome == IdentificationOutcome.ProductFound;
        }

        /// <summary>
        /// Maps a module's runtime type to its key in the bundle. Leader motor safety 1 and leader
        /// aux are the only hoist modules that switch to floor-lifter images. Types not listed
        /// throw NotImplementedException.
        /// </summary>
        private FirmwarePlatform GetFirmwarePlatform(Module module, bool floorLifter) {
            //Return correct firmware for each module
            switch (module) {
                case LeaderMotorsafety1 _: {
                    if (floorLifter) {
                        return FirmwarePlatform.FloorLifterMotorSafety;
                    }
                    return FirmwarePlatform.HoistMotorSafety;
                }
                case LeaderMotorsafety2 _:
                case FollowerMotorsafety1 _:
                case FollowerMotorsafety2 _: {
                    return FirmwarePlatform.HoistMotorSafety;
                }
                case LeaderAuxModule _: {
                    if (floorLifter) {
                        return FirmwarePlatform.FloorLifterAux;
                    }
                    return FirmwarePlatform.HoistAux;
                }
                case FollowerAuxModule _: {
                    return FirmwarePlatform.HoistAux;
                }
                case LeaderCommModule _:
                case FollowerCommModule _: {
                    return FirmwarePlatform.HoistComm;
                }
                case HandControlV1 _: {
                    return FirmwarePlatform.HoistHcV1;
                }
                case HandControlV2 _: {
                    return FirmwarePlatform.HoistHcV2;
                }
                case FloorLifterAuxModule _: {
                    return FirmwarePlatform.FloorLifterAux;
                }
                case FloorLifterMotorsafety _: {
                    return FirmwarePlatform.FloorLifterMotorSafety;
                }
                default: {
                    throw new NotImplementedException($"{module.GetType()} not supported");
                }
            }
        }
    }
}
