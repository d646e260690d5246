// Stand-in for the hoist (a device that cannot be had here), run as a program:
//   dotnet run --project stubs/HoistStandIn -- <port> <mpc|sc|thirdgen>
// It answers on <port> (e.g. one end of `socat pty,raw,echo=0,link=A pty,raw,echo=0,link=B`) as the default hoist of
// that generation, writes each request and its answer to standard output, and runs until it is killed.
using System;
using System.Threading;
using Stubs;

if (args.Length != 2 || !Enum.TryParse<HoistGeneration>(args[1], true, out var generation))
{
    Console.Error.WriteLine("usage: HoistStandIn <port> <mpc|sc|thirdgen>");
    return 2;
}

using var standIn = new HoistStandIn(args[0], HoistState.Default(generation)) { Log = Console.Out };
Console.WriteLine($"Hoist stand-in answering as {generation} on {args[0]}");
Thread.Sleep(Timeout.Infinite);
return 0;
