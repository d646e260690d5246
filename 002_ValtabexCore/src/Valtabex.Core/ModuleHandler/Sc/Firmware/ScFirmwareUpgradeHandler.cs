/*
 * Upgrades the Sc module of a hoist product from a firmware bundle keyed by platform.
 * UpgradeFirmware first identifies the product, reusing a supplied or cached one. It then compares
 * the module's current version with the bundle's HoistSc entry. When that entry is newer, or the
 * upgrade is forced, it enters the bootloader, uploads, reboots and identifies the product again.
 * The product and module fields are shared state: IdentifyHoist writes them and UpgradeFirmware
 * reads them. Start, finish and not-needed outcomes go to the optional event handler.
 */
using System;
using System.Collections.Generic;
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpgrade;
using Valtabex.Core.Identification;
using Valtabex.Core.Model;
using Valtabex.Core.Enums;
using Valtabex.Core.Modules.ScPlatform;
using Valtabex.Message.Enums;

namespace Valtabex.Core.ModuleHandler.Sc.Firmware
{
  internal class ScFirmwareUpgradeHandler
  {
    /// <summary>
    /// Cached product. Once set, IdentifyHoist reuses it unless forced, so it carries over between
    /// calls on the same instance.
    /// </summary>
    private Product product;
    /// <summary>
    /// Set by IdentifyHoist to the product's ScGenModule, or to null when the product has none.
    /// </summary>
    private ScGenModule sCModule;

    public ScFirmwareUpgradeHandler()
    {
    }

    /// <summary>
    /// Returns true only when an upload ran. A missing HoistSc entry, or a failure to enter the
    /// bootloader, reboot or re-identify, throws instead.
    /// </summary>
    public bool UpgradeFirmware(Dictionary<FirmwarePlatform, FirmwareContainer> firmwareBundle, FirmwareUpgradeEventHandler eventHandler = null, bool forceUpgrade = false, Product identifiedProduct = null)
    {
      bool wasUpgraded = false;

      if (firmwareBundle == null)
      {
        throw new FirmwareUpgradeException(DestinationAddress.SimpleController, "Firmware bundle is null, critical error.");
      }

      if (identifiedProduct != null)
      {
        product = identifiedProduct;
      }

      IdentifyHoist();

      FirmwareContainer scModuleFirmware = new FirmwareContainer();
      SuperFirmwareVersion scModuleSuperFirmware = null;

      
      if (firmwareBundle.ContainsKey(FirmwarePlatform.HoistSc))
      {
        scModuleFirmware = firmwareBundle[FirmwarePlatform.HoistSc];
        scModuleSuperFirmware = sCModule.GetFirmwareVersion();
        // The non-short-circuit | evaluates the version comparison even when forceUpgrade is true.
        if (SuperFirmwareVersion.IsNewerFirmwareAvailable(scModuleSuperFirmware, scModuleFirmware.Version) | forceUpgrade)
        {
          if (!sCModule.EnterBootloader())
          {
            throw new FirmwareUpgradeException(sCModule.Address, "Unable to enter bootloader");
          }

          UploadFirmware(sCModule, scModuleFirmware, scModuleSuperFirmware, eventHandler);
          wasUpgraded = true;

          if (!sCModule.Reboot())
          {
            throw new FirmwareUpgradeException(sCModule.Address, "Unable to reboot");
          }

          // Forced identification refreshes product and sCModule after the reboot. A false result
          // means the outcome was not ProductFound.
          if (!IdentifyHoist(forceIdentify: true))
          {
            throw new FirmwareUpgradeException(sCModule.Address, "No valid product found after " +sCModule.GetType().Name + " upgrade");
          }
        }
        else
        {
          if (eventHandler != null)
          {
            // Reported when the module's version is not older than the bundle's and no upgrade was
            // forced.
            eventHandler(this, new FirmwareUpgradeEventArgs(sCModule, scModuleFirmware.Version, scModuleSuperFirmware, FirmwareUpgradeStatus.UpgradeNotNeeded));
          }
        }
      }
      else
      {
        throw new FirmwareUpgradeException(DestinationAddress.SimpleController, $"No firmware found for {FirmwarePlatform.HoistSc}");
      }
      
      return wasUpgraded;
    }

    private void UploadFirmware(ScGenModule module, FirmwareContainer toFirmware, SuperFirmwareVersion fromFirmware, FirmwareUpgradeEventHandler eventHandler)
    {
      if (eventHandler != null)
      {
        eventHandler(this, new FirmwareUpgradeEventArgs(module, toFirmware.Version, fromFirmware, FirmwareUpgradeStatus.UploadStarted));
      }

      module.UploadFirmware(toFirmware, fromFirmware, eventHandler);

      if (eventHandler != null)
      {
        eventHandler(this, new FirmwareUpgradeEventArgs(module, toFirmware.Version, fromFirmware, FirmwareUpgradeStatus.UploadFinished, 100));
      }
    }

    /// <summary>
    /// Returns true when the cached product was reused without identifying, or when identification
    /// found a product.
    /// </summary>
    private bool IdentifyHoist(bool forceIdentify = false)
    {
      IdentificationResult getProductResult = null;

      if (product == null || forceIdentify)
      {
        getProductResult = ProductHandler.Identify(IdentificationType.Basic);
        product = getProductResult.Product;
      }

      if (product.HasModule<ScGenModule>())
      {
        sCModule = product.GetModule<ScGenModule>();
      }
      else
      {
        sCModule = null;
      }
      
      return getProductResult == null || getProductResult.Outcome == IdentificationOutcome.ProductFound;
    }
  }
}
