using BarnEntry.Configuration;
using BarnEntry.Hubs;
using BarnEntry.Managers;
using BarnEntry.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Reporting;
using Reporting.Interfaces;
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Client.Managers;
using Shared.Data.DbContexts;
using Shared.Data.Enums;
using Shared.DB.Services;
using Shared.DI.Infrastructure;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

// The barn terminal: keeps its local database in step with the API server.
// Usage: BarnEntry [data directory]
var appHelperService = new AppHelperService(args.FirstOrDefault());
var settingsManager = new SettingsManager(appHelperService);
var settings = settingsManager.LoadSettings();

var builder = Host.CreateApplicationBuilder();
var services = builder.Services;
services.AddSingleton<IAppHelperService>(appHelperService);
services.AddSingleton(settingsManager);
services.AddSingleton(settings);
services.AddSingleton<IClientSettings>(settings);
services.AddSingleton(new SessionManager { TerminalId = Guid.Parse(settings.TerminalId) });

// One context per repository or service: DBSyncManager syncs in parallel
Directory.CreateDirectory(appHelperService.PermanentDataDirectory);
var databasePath = Path.Combine(appHelperService.PermanentDataDirectory, "barnentry.db");
services.AddTransient(_ => new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
    .UseSqlite($"Data Source={databasePath};Foreign Keys=True").Options, AppDataSet.Company));
var repositories = typeof(DocumentService).Assembly.GetTypes()
    .Where(t => t.IsClass && !t.IsAbstract && t.Name.StartsWith("DB") && t.Name.EndsWith("Repository"))
    .SelectMany(t => t.GetInterfaces().Where(i => !i.IsGenericType).Select(i => (Interface: i, Implementation: t)))
    .ToDictionary(r => r.Interface, r => r.Implementation);
foreach (var (repositoryInterface, implementation) in repositories)
    services.AddTransient(repositoryInterface, implementation);
// DocumentService saves in one transaction: its repositories share its context
services.AddTransient<IDocumentService>(sp =>
{
    var dbContext = sp.GetRequiredService<AppDbContext>();
    var arguments = typeof(DocumentService).GetConstructors()[0].GetParameters()
        .Select(p => p.ParameterType == typeof(AppDbContext) ? dbContext
            : repositories.TryGetValue(p.ParameterType, out var implementation) ? ActivatorUtilities.CreateInstance(sp, implementation, dbContext)
            : sp.GetRequiredService(p.ParameterType));
    return (IDocumentService)Activator.CreateInstance(typeof(DocumentService), arguments.ToArray())!;
});
services.AddSingleton<IEntityEventStore, EntityEventStore>();
services.AddTransient<IReportFileService, ReportFileService>();
services.AddSingleton<ApiClient>();
services.AddSingleton<IApiClient>(sp => sp.GetRequiredService<ApiClient>());
services.AddSingleton<DBSyncManager>();
services.AddSingleton<IDocumentSynchronizer>(sp => sp.GetRequiredService<DBSyncManager>());
services.AddSingleton<ApiHubClient>();

using var host = builder.Build();
ServiceLocator.Initialize(host.Services);
await using (var dbContext = host.Services.GetRequiredService<AppDbContext>())
    await dbContext.Database.EnsureCreatedAsync();

await host.StartAsync();
var logger = host.Services.GetRequiredService<ILogger<DBSyncManager>>();
var stopping = host.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;
var apiClient = host.Services.GetRequiredService<ApiClient>();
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

await host.WaitForShutdownAsync();
await apiClient.DisposeAsync();
