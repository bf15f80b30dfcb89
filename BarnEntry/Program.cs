/*
 * Starts the barn terminal. It loads settings from the data directory given as the first argument,
 * builds the host with the terminal's services, points the service locator at them and creates the
 * local SQLite database if it is absent. After starting the host it connects to the API hub,
 * retrying until shutdown is requested, runs a full sync and logs row counts of the synced tables.
 * It then waits for shutdown and disposes the hub connection.
 */
using BarnEntry;
using BarnEntry.Configuration;
using BarnEntry.Hubs;
using BarnEntry.Managers;
using BarnEntry.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Shared.Client;
using Shared.Data.DbContexts;
using Shared.DI.Infrastructure;

// The barn terminal: keeps its local database in step with the API server.
// Usage: BarnEntry [data directory]
var appHelperService = new AppHelperService(args.FirstOrDefault());
var settingsManager = new SettingsManager(appHelperService);
var settings = settingsManager.LoadSettings();

var builder = Host.CreateApplicationBuilder();
builder.Services.AddBarnEntry(appHelperService, settingsManager, settings);

using var host = builder.Build();
// Set before anything resolves services through ServiceLocator, since dialogs and windows fetch
// their dependencies from it rather than through their constructors.
ServiceLocator.Initialize(host.Services);
// AppDbContext is registered transient, so this instance belongs here and is disposed once the
// schema exists; EnsureCreatedAsync leaves an existing database unchanged.
await using (var dbContext = host.Services.GetRequiredService<AppDbContext>())
    await dbContext.Database.EnsureCreatedAsync();

await host.StartAsync();
var logger = host.Services.GetRequiredService<ILogger<DBSyncManager>>();
var stopping = host.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;
var apiClient = host.Services.GetRequiredService<ApiClient>();
// The hub client's callbacks are registered before ConnectAsync, so they are in place from the
// first connection; disposing the registration at scope end removes them.
using var registration = apiClient.RegisterClient(host.Services.GetRequiredService<ApiHubClient>());

logger.LogInformation("A ligar ao servidor {Host}:{Port} (terminal {TerminalId})", settings.ApiHost, settings.ApiPort, settings.TerminalId);
try
{
    await apiClient.ConnectAsync(stopping);
    await host.Services.GetRequiredService<DBSyncManager>().SyncAll();
    await using var synced = host.Services.GetRequiredService<AppDbContext>();
    logger.LogInformation(
        "Sincronizado: {Companies} empresa(s), {Series} série(s), {Locations} locais, {Products} produtos, {Terminals} terminais, {Employees} funcionários, {Users} utilizadores, {Reports} relatórios, {Documents} documentos",
        await synced.Companies.CountAsync(c => c.Name != null), await synced.Series.CountAsync(), await synced.Locations.CountAsync(),
        await synced.Products.CountAsync(), await synced.Terminals.CountAsync(), await synced.Employees.CountAsync(),
        await synced.Users.CountAsync(), await synced.ReportFiles.CountAsync(), await synced.Documents.CountAsync());
}
catch (OperationCanceledException) when (stopping.IsCancellationRequested)
{
}

// Cancellation of ConnectAsync or the sync during shutdown is swallowed above, so the program
// still reaches this wait and the disposal below.
await host.WaitForShutdownAsync();
await apiClient.DisposeAsync();
