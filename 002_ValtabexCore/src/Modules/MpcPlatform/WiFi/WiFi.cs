using Valtabex.Core.EventHandlers;
using Valtabex.Core.Exceptions.FirmwareUpload;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler.Mpc;
using Valtabex.Core.ModuleHandler.Mpc.Firmware;
using Valtabex.Message.Attributes;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.HelperClasses;
using Valtabex.Message.Hoist.Mpc;
using Valtabex.Message.Link;
using System;
using System.Threading;

namespace Valtabex.Core.Modules.MpcPlatform.WiFi
{
    public class WiFi : MpcGenModule
    {
        public override ProtocolArea FirmwareArea => ProtocolArea.AREA_WIRELESS_FW;

        public FirmwareVersion FirmwareVersion { get; internal set; }


        #region Properties override
        public override DestinationAddress Address { get => (DestinationAddress)(0x81); }

        public override SuperFirmwareVersion GetBootloaderVersion()
        {
            throw new NotSupportedException("The WiFi module has no bootloader version.");
        }

        public override SuperFirmwareVersion GetFirmwareVersion()
        {

            /// Umbrella: There is 2 issues with this call
            /// 1. After the full reboot of a module, the WiFi module is trying to crate connection with access point.
            /// In thit case it is not able to aswer yet for some 5-7 seconds.
            /// 2. It is that dissovering is taking to long time. In the case of discover WiFi is saying it almost does not exist
            /// (Hours court, in Copenhagen and Bornholm). Then trying to find it onece again will solve the problem.
            /// In thise point these situations are also covered.

            DateTime finishTime = DateTime.Now.AddSeconds(10);
            string version = "";
            while (DateTime.Now < finishTime)
            {
                try
                {

                    GetWifiFirmwareVersionResponse msgVer = (GetWifiFirmwareVersionResponse)Product.Link.Send(
                        (new GetWifiFirmwareVersionMessage(Address))
                        .SetTime(200)
                        .SetAttempts(1));

                    if (!string.IsNullOrEmpty(msgVer.Version))
                    {
                        FirmwareVersion msgVerWiFi = new FirmwareVersion(0, 0, 0, FirmwareType.FIRMWARE_TYPE_RELEASE, 0);
                        version = msgVer.Version;
                        string[] spl = version.Split('.');
                        if (spl.Length == 6)
                            msgVerWiFi = new FirmwareVersion(Byte.Parse(spl[1]), Byte.Parse(spl[2]), Byte.Parse(spl[3]), FirmwareType.FIRMWARE_TYPE_RELEASE, Byte.Parse(spl[5]));
                        return new SuperFirmwareVersion(msgVerWiFi);
                    }
                }
                catch { }
                Thread.Sleep(500);

            }
            throw new Exception("Not possible to read firmware version on WiFi module. Version: " + version);
        }

        public override void UpdateModule(bool reboot)
        {
            /// It is to issue with this call:
            /// At the moment of installationb WiFi module is returning response at ones. There is nothing wrong with it.
            /// Then the installation could not continue in the moment.
            /// After reboot of all modules, the WiFi will respond, but it is not able. She is trying to create hotspot, and 
            /// This process is taking a time from 10 to 30 sec.

            UpgradeWifiMessage msgUpgrade = new UpgradeWifiMessage(Address);
            Link.Send(msgUpgrade);

            bool repeat = true;
            while (repeat)
            {
                Thread.Sleep(500);
                GetWifiFwUpgradeStatusMessage msgUpgradeStatus = new GetWifiFwUpgradeStatusMessage(DestinationAddress.Mpc_Leader);
                if (((GetWifiFwUpgradeStatusResponse)Link.Send(msgUpgradeStatus)).UpgradeDone)
                    repeat = false;
            }

        }

        #endregion Properties override

        #region public methods
        public void UploadCertificate(byte[] certificate, RsiCertificateType certificateType)
        {
            SuperFirmwareVersion version = new SuperFirmwareVersion(new FirmwareVersion(0, 0, 0, FirmwareType.FIRMWARE_TYPE_RELEASE, 0));
            FirmwareContainer container = new FirmwareContainer(version, certificate);
            UploadFirmware(container, null, GetCertificateArea(certificateType), null);
        }

        public void UpdateCertificate(RsiCertificateType certificateType)
        {
            var message = new Message.Hoist.Mpc.UpdateCertificateMessage(Address, certificateType);
            Link.Send(message);
        }

        #endregion public methods

        #region private methods

        private ProtocolArea GetCertificateArea(RsiCertificateType certificateType)
        {
            switch (certificateType)
            {
                case RsiCertificateType.RSI_SSL_CA_CERTIFICATE:
                    return ProtocolArea.AREA_CLOUD_CA_CERTIFICATE;
                case RsiCertificateType.RSI_EAP_CA_CERTIFICATE:
                    return ProtocolArea.AREA_CLOUD_CA_CERTIFICATE;
                case RsiCertificateType.RSI_SSL_CLIENT:
                    return ProtocolArea.AREA_CLOUD_CLIENT_CERTIFICATE;
                case RsiCertificateType.RSI_EAP_CLIENT:
                case RsiCertificateType.RSI_EAP_PRIVATE_KEY:
                case RsiCertificateType.RSI_EAP_PUBLIC_KEY:
                default:
                    throw new InvalidCertificateTypeException(certificateType, Address);
            }

        }
        #endregion private methods


        public override Enums.HoistRole GetHoistRole() => Enums.HoistRole.LeaderHoist;
        public override Enums.ModuleType GetModuleType() => Enums.ModuleType.WiFi;
    }
}
