using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using Valtabex.Core;
using Valtabex.Core.Enums;
using Valtabex.Core.Model;
using Xunit;

namespace Valtabex.Tests
{
    /// <summary>What the tests share: a hoist to talk to over Core, and Intel HEX files to upload.</summary>
    public static class TestHelpers
    {
        /// <summary>The stand-in hoist of this state on one end of a socat pair, ProductHandler connected to the other end
        /// (handed to the test) and the hoist identified; disconnected afterwards. ProductHandler is static: not side by side.</summary>
        public static void WithHoist(HoistState state, Action<Product, string> test)
        {
            using var pair = new PseudoTerminalPair();
            using var hoist = new HoistStandIn(pair.PortB, state);
            Assert.Equal(ProductHandler.ConnectResult.Connected, ProductHandler.Connect(pair.PortA));
            try
            {
                var result = ProductHandler.Identify(IdentificationType.Full);
                Assert.True(result.Outcome == IdentificationOutcome.ProductFound, $"{result.Outcome} {result.EncounteredError}");
                test(result.Product, pair.PortA);
            }
            finally
            {
                // Disconnecting in finally keeps a failed assertion inside the test from leaving
                // the static ProductHandler connected for the next test.
                ProductHandler.DisConnect();
            }
        }

        public static void WithHoist(HoistState state, Action<Product> test) => WithHoist(state, (product, port) => test(product));

        /// <summary>Intel HEX text of the bytes from address 0: data records of 16 bytes (an extended linear address record
        /// before each 64 KiB), then the end-of-file record.</summary>
        public static IEnumerable<string> IntelHex(byte[] data)
        {
            for (var address = 0; address < data.Length; address += 16)
            {
                // Data records carry only 16 address bits, so at 0x10000 a type 4 record with
                // payload 00 01 sets the upper half first.
                if (address > 0 && (address & 0xFFFF) == 0)
                {
                    yield return IntelHexRecord(0, 4, new[] { (byte)(address >> 24), (byte)(address >> 16) });
                }

                yield return IntelHexRecord(address, 0, data.Skip(address).Take(16));
            }

            yield return IntelHexRecord(0, 1, new byte[0]);
        }

        private static string IntelHexRecord(int address, byte type, IEnumerable<byte> payload)
        {
            var record = new List<byte> { 0, (byte)(address >> 8), (byte)address, type };
            record.AddRange(payload);
            // The length byte counts only the payload and is filled in once the payload is added;
            // the last data record may be shorter than 16.
            record[0] = (byte)(record.Count - 4);
            // The checksum is the two's complement of the byte sum, so all bytes of a record add
            // to 0 mod 256; the end-of-file record 00 00 00 01 gets FF, giving ":00000001FF".
            record.Add((byte)(-record.Sum(b => b) & 0xFF));
            return ":" + string.Concat(record.Select(b => b.ToString("X2")));
        }
    }
}
