using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Stubs;
using Valtabex.Communication.SerialPort;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Identification;
using Valtabex.Core.Model;
using Valtabex.Core.Modules.ThirdGen;
using Valtabex.Core.Utils;
using Valtabex.Message.CommunicationWrapper;
using Valtabex.Message.Enums;
using Valtabex.Message.Hoist.ThirdGen;
using Valtabex.Message.HoistParser;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>
    /// The device manager and the production (PTA) screens, as the Workbench calls Core and the Message part
    /// (DeviceManagerController -> CoreManager.AddFirmwareProperty / UploadFirmwareAsync; PtaController's motorsafety scan
    /// over GHxConnectionManager), over the stand-in. ProductHandler is static, so these tests do not run side by side.
    /// </summary>
    [Collection(nameof(ProductHandler))]
    public class PtaTests
    {
        [Fact]
        public void The_motorsafety_scan_reads_the_boards_serial_number_and_firmware_version()
        {
            var state = HoistState.DefaultThirdGen();
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            var serialPort = new SerialPortHandler(pair.PortA);
            using var wrapper = new CommunicationWrapper(serialPort);
            new MessageObserver(serialPort).Subscribe(wrapper);

            // PtaController.GetMotorsafetySerialAndVersion: MESS_VERSION, then MESS_GETSERIAL to the motorsafety board.
            var version = GHxMessageFactory.Instance.CreateMessage("MESS_VERSION", DestinationAddress.Master_MS1);
            var serial = GHxMessageFactory.Instance.CreateMessage("MESS_GETSERIAL", DestinationAddress.Master_MS1);

            Assert.Equal(state.Modules[DestinationAddress.Master_MS1].FirmwareVersion,
                Assert.IsType<GetVersionResponse>(wrapper.SendAndWait(version.Request, version.ResponseType)).Version);
            Assert.Equal(state.BoardSerial, Assert.IsType<GetSerialResponse>(wrapper.SendAndWait(serial.Request, serial.ResponseType)).SerialNo);
        }

        [Fact]
        public void After_the_motorsafety_scan_an_upload_connects_again_and_writes_the_chosen_module_only_even_when_older()
        {
            // A GH3+ with one strap and two motors: two motorsafety boards of one firmware platform.
            var state = HoistState.DefaultThirdGen();
            state.EeParameters[HoistState.LiftType1] = 6;
            state.EeParameters[HoistState.LiftType3] = 120;
            state.SystemId |= 0x00000002;
            state.Modules[DestinationAddress.Master_MS2] = new HoistModule(5120, 15010);
            var path = Path.Combine(Path.GetTempPath(), $"motorsafety-{Guid.NewGuid():N}.hex");
            var older = state.Modules[DestinationAddress.Master_MS1].FirmwareVersion - 10;
            File.WriteAllLines(path, IntelHex(Encoding.ASCII.GetBytes($"image VALTABEXSOFTWAREVERSION:{older} ").Concat(Enumerable.Range(0, 100).Select(i => (byte)i)).ToArray()));
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
            try
            {
                var chosen = ProductHandler.Identify(IdentificationType.Full).Product.GetModule<LeaderMotorsafety1>();

                // The scan: GHxConnectionManager.Open lets go of Core's link and opens the port itself.
                ProductHandler.DisConnect();
                var serialPort = new SerialPortHandler(pair.PortA);
                using (var wrapper = new CommunicationWrapper(serialPort))
                {
                    new MessageObserver(serialPort).Subscribe(wrapper);
                    var serial = GHxMessageFactory.Instance.CreateMessage("MESS_GETSERIAL", DestinationAddress.Master_MS1);
                    Assert.IsType<GetSerialResponse>(wrapper.SendAndWait(serial.Request, serial.ResponseType));
                }

                // CoreManager.UploadFirmwareAsync(module): the link was let go, so it connects and identifies again (TryConnect),
                // takes the chosen module of the product identified now and writes the file to it only, in the bootloader.
                Assert.False(ProductHandler.Connected);
                Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
                var product = ProductHandler.Identify(IdentificationType.Full).Product;
                var module = (ThirdGenModule)product.Modules.First(x => x.GetModuleType() == chosen.GetModuleType());
                var image = HexFileManager.ReadHexFile(path).OrderBy(x => x.Key).Select(x => x.Value).ToArray();
                product.EnterBootloaderThirdGen();
                module.UploadFirmware(new FirmwareContainer(new SuperFirmwareVersion(int.Parse(HexFileManager.ExtractFirmwareVersion(image))), image), null, (sender, e) => { });
                product.ExitBooloaderThirdGen();

                // The version the device manager shows now; the other motorsafety keeps its firmware.
                Assert.Equal(older, module.GetFirmwareVersion().ThirdGenFirmwareVersion);
                Assert.Equal(5120, product.GetModule<LeaderMotorsafety2>().GetFirmwareVersion().ThirdGenFirmwareVersion);
            }
            finally
            {
                ProductHandler.DisConnect();
                File.Delete(path);
            }
        }

        /// <summary>Intel HEX text of the bytes from address 0: data records of 16 bytes, then the end-of-file record.</summary>
        private static IEnumerable<string> IntelHex(byte[] data)
        {
            for (var address = 0; address < data.Length; address += 16)
            {
                var record = new List<byte> { (byte)Math.Min(16, data.Length - address), (byte)(address >> 8), (byte)address, 0 };
                record.AddRange(data.Skip(address).Take(16));
                record.Add((byte)(-record.Sum(b => b) & 0xFF));
                yield return ":" + string.Concat(record.Select(b => b.ToString("X2")));
            }

            yield return ":00000001FF";
        }
    }
}
