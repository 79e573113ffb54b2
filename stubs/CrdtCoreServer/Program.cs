// Stand-in for the trading core server: `dotnet run --project stubs/CrdtCoreServer -- <port>` serves on
// 127.0.0.1 until stopped.
using System;
using System.IO;
using System.Threading;
using CrdtCoreServer;

var port = args.Length > 0 ? int.Parse(args[0]) : CoreServer.DefaultPort;
var server = new CoreServer(Path.Combine(AppContext.BaseDirectory, "seed.json"));
Console.WriteLine($"core server stand-in listening on 127.0.0.1:{server.Start(port)}");
Thread.Sleep(Timeout.Infinite);
