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
        public void Firmware_uploaded_to_one_module_is_written_even_when_older_and_its_version_reads_back()
        {
            var state = HoistState.DefaultThirdGen();
            var path = Path.Combine(Path.GetTempPath(), $"motorsafety-{Guid.NewGuid():N}.hex");
            var older = state.Modules[DestinationAddress.Master_MS1].FirmwareVersion - 10;
            File.WriteAllLines(path, IntelHex(Encoding.ASCII.GetBytes($"image VALTABEXSOFTWAREVERSION:{older} ").Concat(Enumerable.Range(0, 100).Select(i => (byte)i)).ToArray()));
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
            try
            {
                var product = ProductHandler.Identify(IdentificationType.Full).Product;

                // CoreManager.UploadFirmwareAsync(module): the chosen file to that module's platform, forced.
                var image = HexFileManager.ReadHexFile(path).OrderBy(x => x.Key).Select(x => x.Value).ToArray();
                var bundle = new Dictionary<FirmwarePlatform, FirmwareContainer>
                {
                    { FirmwarePlatform.HoistMotorSafety, new FirmwareContainer(new SuperFirmwareVersion(int.Parse(HexFileManager.ExtractFirmwareVersion(image))), image) },
                };
                Assert.True(product.UpgradeFirmware(bundle, (sender, e) => { }, true, false, product, false, false));

                Assert.Equal(older, product.GetModule<LeaderMotorsafety1>().GetFirmwareVersion().ThirdGenFirmwareVersion);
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
