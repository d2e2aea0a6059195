// Stand-in for the UiPath Orchestrator server, which can't be had here: serves the routes the
// UiPath connector calls, in memory, from a seed file. Arguments: [seed file] [address].
using OrchestratorStandIn;

var seed = Seed.Load(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "seed.json"));
var app = Server.Create(seed, args.Length > 1 ? args[1] : "http://127.0.0.1:5080");
await app.StartAsync();
Console.WriteLine("Orchestrator stand-in listening on " + string.Join(", ", app.Urls));
await app.WaitForShutdownAsync();
