/*
 * Base for MPC-platform modules that supplies a default destination address and firmware area and
 * uses the owning product's link. UploadFirmware wraps the caller's handler in a progress
 * callback. It then passes the image, area and link to MpcFirmwareUploadHandler.Upload. Each
 * subclass defines UpdateModule.
 */
using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpload;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler.Mpc;
using Valtabex.Core.ModuleHandler.Mpc.Firmware;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.Link;
using System;

namespace Valtabex.Core.Modules.MpcPlatform
{
    public abstract class MpcGenModule : Model.Module
    {

        protected MpcGenModule() { }
        #region Properties
        public virtual DestinationAddress Address { get => (DestinationAddress)(0x81); }

        /// <summary>
        /// Subclasses may override this area, but UploadFirmware takes its area as a parameter and
        /// does not read this property.
        /// </summary>
        public virtual ProtocolArea FirmwareArea
        {
            get
            {
                return ProtocolArea.AREA_MPC_FW;
            }
        }

        public ILink Link
        {
            get
            {
                return Product.Link;
            }
        }

        public bool UpdateAvailable { get; set; }

        #endregion Properties


        #region public methods

        public void UploadFirmware(FirmwareContainer toFirmware, SuperFirmwareVersion fromFirmware, ProtocolArea firmwareArea, FirmwareUpgradeEventHandler firmwareUpgradeEventHandler = null)
        {
            // Each progress report becomes an Uploading event that carries both versions. Without
            // a handler, progress is dropped.
            UploadProgressEventHandler onProgress = delegate (double progressPercent)
            {
                firmwareUpgradeEventHandler?.Invoke(this, new FirmwareUpgradeEventArgs(this, toFirmware.Version, fromFirmware, Enums.FirmwareUpgradeStatus.Uploading, progressPercent));
            };
            MpcFirmwareUploadHandler.Upload(toFirmware.Firmware, firmwareArea, Link, onProgress);
        }

        public abstract void UpdateModule(bool reboot);

        #endregion public methods

    }
}
