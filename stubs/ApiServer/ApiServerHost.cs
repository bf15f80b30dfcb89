// Stand-in for the central API server (not this product's code): its start, its database and its services.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Enums;
using Shared.DB.Interfaces;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.Events;
using Shared.Events.Interfaces;

namespace ApiServer;

public static class ApiServerHost
{
    /// <summary>
    /// The path the hub is mapped on (the one ApiClient.HubPath connects to).
    /// </summary>
    public const string HubPath = "/hubs/api";

    /// <summary>
    /// Starts the server on http://127.0.0.1:<paramref name="port"/> (0: a free port, see Urls) with its SQLite
    /// database in <paramref name="dbPath"/>, created with the reference seeds and the test data when missing.
    /// </summary>
    public static async Task<WebApplication> StartAsync(int port, string dbPath)
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");

        var options = new DbContextOptionsBuilder<AppDbContext>().UseSqlite($"Data Source={dbPath};Foreign Keys=True").Options;
        builder.Services.AddScoped(_ => new AppDbContext(options, AppDataSet.Test));
        builder.Services.AddSingleton<IEntityEventStore, EntityEventStore>();
        AddScopedImplementations(builder.Services, typeof(DBBaseEntityRepository<>));
        AddScopedImplementations(builder.Services, typeof(BaseDBEntityService<>));
        builder.Services.AddScoped(typeof(IBaseEntityRepository<>), typeof(EntityRepository<>));
        builder.Services.AddScoped(typeof(BaseDBEntityService<>), typeof(EntityService<>));
        builder.Services.AddScoped<Inventory>();
        builder.Services.AddSignalR(o =>
            {
                o.EnableDetailedErrors = true;
                o.MaximumReceiveMessageSize = null;
            })
            .AddJsonProtocol(o => JsonOptions.Configure(o.PayloadSerializerOptions));

        var app = builder.Build();
        using (var scope = app.Services.CreateScope())
            scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
        app.MapHub<ApiHub>(HubPath);
        await app.StartAsync();
        return app;
    }

    /// <summary>
    /// Registers each Shared.DB class derived from <paramref name="openBase"/> as itself, its base and its interfaces
    /// </summary>
    private static void AddScopedImplementations(IServiceCollection services, Type openBase)
    {
        foreach (var type in openBase.Assembly.GetTypes().Where(t => t is { IsClass: true, IsAbstract: false, IsGenericType: false }))
        {
            var closedBase = type.BaseType;
            while (closedBase != null && !(closedBase.IsGenericType && closedBase.GetGenericTypeDefinition() == openBase))
                closedBase = closedBase.BaseType;
            if (closedBase is null)
                continue;

            services.AddScoped(type);
            foreach (var serviceType in type.GetInterfaces().Append(closedBase))
                services.AddScoped(serviceType, sp => sp.GetRequiredService(type));
        }
    }
}

/// <summary>
/// The repository of an entity that Shared.DB has none for (searches its text fields)
/// </summary>
public class EntityRepository<T> : DBBaseEntityRepository<T> where T : BaseDBEntity
{
    protected sealed override Expression<Func<T, object>>[] SearchFields { get; init; }

    public EntityRepository(AppDbContext dbContext) : base(dbContext)
    {
        var entity = Expression.Parameter(typeof(T), "e");
        SearchFields = typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string))
            .Select(p => Expression.Lambda<Func<T, object>>(Expression.Property(entity, p), entity))
            .ToArray();
    }
}

/// <summary>
/// The service of an entity that Shared.DB has no data service for
/// </summary>
public class EntityService<T> : BaseDBEntityService<T> where T : BaseDBEntity
{
    public EntityService(AppDbContext dbContext, IBaseEntityRepository<T> repository, IEntityEventStore entityEventStore)
        : base(dbContext, repository, entityEventStore)
    {
    }
}
