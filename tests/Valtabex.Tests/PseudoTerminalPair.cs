using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

// The serial-port tests answer within the short timeouts of the hoist protocol (100 ms on some probes): they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Valtabex.Tests
{
    /// <summary>
    /// Two linked serial ports made by socat: what is written to one end is read on the other.
    /// </summary>
    public sealed class PseudoTerminalPair : IDisposable
    {
        private readonly Process socat;
        private readonly string folder;

        public PseudoTerminalPair()
        {
            // A fresh folder for each pair, so concurrent or leftover pairs never share port
            // links.
            folder = Path.Combine(Path.GetTempPath(), "valtabex-pty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            PortA = Path.Combine(folder, "A");
            PortB = Path.Combine(folder, "B");
            // raw,echo=0 passes the bytes unchanged and does not echo them back to the writer.
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={PortA} pty,raw,echo=0,link={PortB}") { UseShellExecute = false });
            // Waits until socat has made both links, at most 100 × 50 ms = 5 s, then goes on
            // regardless.
            for (var i = 0; i < 100 && !(File.Exists(PortA) && File.Exists(PortB)); i++)
            {
                Thread.Sleep(50);
            }
        }

        public string PortA { get; }

        public string PortB { get; }

        public void Dispose()
        {
            if (!socat.HasExited)
            {
                // socat is stopped before the folder holding its links is deleted.
                socat.Kill();
            }

            socat.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
