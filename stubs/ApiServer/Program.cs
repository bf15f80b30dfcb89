// Stand-in for the central API server (not this product's code).
// dotnet run --project stubs/ApiServer -- <port> [dbfile]
using ApiServer;

var app = await ApiServerHost.StartAsync(int.Parse(args[0]), args.Length > 1 ? args[1] : "apiserver.db");
await app.WaitForShutdownAsync();
