using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Valtabex.Communication.ByteHandler.SerialPortByteHandler;
using Valtabex.Communication.SerialPort;
using Xunit;

namespace Valtabex.Tests
{
    public class SerialPortByteHandlerTests
    {
        [Fact]
        public void Bytes_written_on_one_end_arrive_at_the_other_in_both_directions()
        {
            using var pair = new PseudoTerminalPair();
            using var a = new SerialPortByteHandler(pair.PortA, 115200);
            using var b = new SerialPortByteHandler(pair.PortB, 115200);
            var receivedByA = new List<byte>();
            var receivedByB = new List<byte>();
            a.ByteReceivedEvent += (s, x) => { lock (receivedByA) receivedByA.Add(x); };
            b.ByteReceivedEvent += (s, x) => { lock (receivedByB) receivedByB.Add(x); };

            Assert.Equal(SerialPortHandler.OpenPortResult.OK, a.Open());
            Assert.Equal(SerialPortHandler.OpenPortResult.OK, b.Open());
            Assert.Equal(SerialPortHandler.OpenPortResult.AlreadyOpen, a.Open());

            var toB = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
            a.Write(toB);
            b.Write(new byte[] { 0x02, 0x03, 0x04 });

            Assert.True(SpinWait.SpinUntil(() => { lock (receivedByB) return receivedByB.Count >= toB.Length; }, 5000));
            Assert.True(SpinWait.SpinUntil(() => { lock (receivedByA) return receivedByA.Count >= 3; }, 5000));
            Assert.Equal(toB, receivedByB);
            Assert.Equal(new byte[] { 0x02, 0x03, 0x04 }, receivedByA);
        }

        [Fact]
        public void Opening_a_port_that_does_not_exist_reports_not_found()
        {
            using var handler = new SerialPortByteHandler("/dev/valtabex-no-such-port", 115200);

            Assert.Equal(SerialPortHandler.OpenPortResult.NotFound, handler.Open());
        }
    }
}
