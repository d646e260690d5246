// Runs the licence server stand-in until it is killed: dotnet run --project stubs/LicenceServerStandIn -- [port]
// Point the Workbench at it with the setting SicAuthenticationUrl (Workbench.exe.config) set to the address printed.
using System;
using System.Threading;

namespace Stubs
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            using var server = new LicenceServerStandIn(port);
            Console.WriteLine($"SicAuthenticationUrl={server.BaseUrl} (every licence is refused)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
