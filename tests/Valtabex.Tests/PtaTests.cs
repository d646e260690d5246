using System;
using System.IO;
using System.Linq;
using System.Text;
using Stubs;
using Valtabex.Communication.SerialPort;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Utils;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.HoistParser;
using Xunit;
using static Valtabex.Tests.TestHelpers;

namespace Valtabex.Tests
{
    /// <summary>
    /// The Core and Message part calls of the device manager's upload after the production (PTA) screen's motorsafety scan
    /// (those of CoreManager.UploadFirmwareAsync and GHxConnectionManager), over the stand-in.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class PtaTests
    {
        [Fact]
        public void After_the_motorsafety_scan_an_upload_connects_again_and_writes_the_chosen_module_only_even_when_older()
        {
            // A GH3+ with one strap and two motors: two motorsafety boards of one firmware platform.
            var state = HoistState.DefaultThirdGen();
            // Lift type values for one strap and two motors, the same Lifttype1 and Lifttype3
            // values the settings calculation gives for a GH3+.
            state.EeParameters[HoistState.LiftType1] = 6;
            state.EeParameters[HoistState.LiftType3] = 120;
            // Bit 0x2 of the system id adds the second leader motorsafety, as in the 08000003 id
            // the settings file gives for both boards.
            state.SystemId |= 0x00000002;
            // Its firmware version 5120 is checked at the end to show the upload did not touch it.
            state.Modules[DestinationAddress.Master_MS2] = new HoistModule(5120, 15010);
            var path = Path.Combine(Path.GetTempPath(), $"motorsafety-{Guid.NewGuid():N}.hex");
            // Ten below the installed version, so the upload must write even an older image.
            var older = state.Modules[DestinationAddress.Master_MS1].FirmwareVersion - 10;
            // The version marker text is followed by 100 bytes of value 0 to 99 as the image body.
            File.WriteAllLines(path, IntelHex(Encoding.ASCII.GetBytes($"image VALTABEXSOFTWAREVERSION:{older} ").Concat(Enumerable.Range(0, 100).Select(i => (byte)i)).ToArray()));
            try
            {
                WithHoist(state, (identified, port) =>
                {
                    var chosen = identified.GetModule<LeaderMotorsafety1>();

                    // The scan over the Message part, as GHxConnectionManager.Open runs it: Core's link let go, the port opened anew.
                    ProductHandler.DisConnect();
                    var serialPort = new SerialPortHandler(port);
                    using (var wrapper = new CommunicationWrapper(serialPort))
                    {
                        new MessageObserver(serialPort).Subscribe(wrapper);
                        var serial = GHxMessageFactory.Instance.CreateMessage("MESS_GETSERIAL", DestinationAddress.Master_MS1);
                        Assert.IsType<GetSerialResponse>(wrapper.SendAndWait(serial.Request, serial.ResponseType));
                    }

                    // The Core calls of CoreManager.UploadFirmwareAsync(module): the link was let go, so it connects and identifies again
                    // (TryConnect), takes the chosen module of the product identified now and writes the file to it only, in the bootloader.
                    Assert.False(ProductHandler.Connected);
                    Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(port));
                    var product = ProductHandler.Identify(IdentificationType.Full).Product;
                    // Looked up by module type on the product identified now, not taken from the
                    // earlier identification.
                    var module = (ThirdGenModule)product.Modules.First(x => x.GetModuleType() == chosen.GetModuleType());
                    var image = HexFileManager.ReadHexFile(path).OrderBy(x => x.Key).Select(x => x.Value).ToArray();
                    // The upload runs only between entering and leaving the bootloader.
                    product.EnterBootloaderThirdGen();
                    module.UploadFirmware(new FirmwareContainer(new SuperFirmwareVersion(int.Parse(HexFileManager.ExtractFirmwareVersion(image))), image), null, (sender, e) => { });
                    product.ExitBooloaderThirdGen();

                    // The version the device manager shows now; the other motorsafety keeps its firmware.
                    Assert.Equal(older, module.GetFirmwareVersion().ThirdGenFirmwareVersion);
                    // The second motorsafety keeps 5120, so only the chosen module was written.
                    Assert.Equal(5120, product.GetModule<LeaderMotorsafety2>().GetFirmwareVersion().ThirdGenFirmwareVersion);
                });
            }
            finally
            {
                // The hex file is deleted even when the test fails.
                File.Delete(path);
            }
        }
    }
}
