/*
 * Registers what the terminal needs with the host's container. These are the settings and helper
 * instances built before the host, a session carrying the terminal id, and a transient SQLite
 * context. It also registers every DB…Repository class of the Shared.DB assembly under its
 * non-generic interfaces, and a document service assembled by hand. Singletons cover the hub
 * connection, the sync manager and the hub client. ApiClient and DBSyncManager each back a second
 * interface through a factory, so both names resolve to one instance.
 */
using BarnEntry.Configuration;
using BarnEntry.Hubs;
using BarnEntry.Managers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Reporting;
using Reporting.Interfaces;
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Client.Managers;
using Shared.Data.DbContexts;
using Shared.Data.Enums;
using Shared.DB.Services;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace BarnEntry;

public static class Startup
{
    /// <summary>
    /// The terminal's services: its local database, the Shared.DB repositories, the hub client and the sync.
    /// </summary>
    public static IServiceCollection AddBarnEntry(this IServiceCollection services, IAppHelperService appHelperService,
        SettingsManager settingsManager, AppSettings settings)
    {
        services.AddSingleton<IAppHelperService>(appHelperService);
        services.AddSingleton(settingsManager);
        services.AddSingleton(settings);
        services.AddSingleton<IClientSettings>(settings);
        // Guid.Parse throws a FormatException when TerminalId is not a valid GUID, which stops
        // startup here.
        services.AddSingleton(new SessionManager { TerminalId = Guid.Parse(settings.TerminalId) });

        // One context per repository or service: DBSyncManager syncs in parallel
        Directory.CreateDirectory(appHelperService.PermanentDataDirectory);
        var databasePath = Path.Combine(appHelperService.PermanentDataDirectory, "barnentry.db");
        // Transient, so each consumer gets its own context; Foreign Keys=True makes SQLite enforce
        // foreign key constraints on this connection.
        services.AddTransient(_ => new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseSqlite($"Data Source={databasePath};Foreign Keys=True").Options, AppDataSet.Company));
        // Maps each non-generic interface of each concrete DB…Repository class in
        // DocumentService's assembly to that class. ToDictionary throws if two repositories
        // implement the same non-generic interface.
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
            // Fills DocumentService's first constructor by parameter type. The shared context goes
            // in as itself, and each repository parameter gets a new instance built with that same
            // context. Any other parameter comes from the container.
            var arguments = typeof(DocumentService).GetConstructors()[0].GetParameters()
                .Select(p => p.ParameterType == typeof(AppDbContext) ? dbContext
                    : repositories.TryGetValue(p.ParameterType, out var implementation) ? ActivatorUtilities.CreateInstance(sp, implementation, dbContext)
                    : sp.GetRequiredService(p.ParameterType));
            return (IDocumentService)Activator.CreateInstance(typeof(DocumentService), arguments.ToArray())!;
        });
        services.AddSingleton<IEntityEventStore, EntityEventStore>();
        services.AddTransient<IReportFileService, ReportFileService>();
        services.AddSingleton<ApiClient>();
        // The factory forwards to the ApiClient singleton, so IApiClient and ApiClient share one
        // hub connection.
        services.AddSingleton<IApiClient>(sp => sp.GetRequiredService<ApiClient>());
        services.AddSingleton<DBSyncManager>();
        services.AddSingleton<IDocumentSynchronizer>(sp => sp.GetRequiredService<DBSyncManager>());
        services.AddSingleton<ApiHubClient>();
        return services;
    }
}
