/*
 * Runs the terminal client end to end against an API server host started in process, with each
 * test using its own temporary directories and SQLite files. The nested Terminal type sets up the
 * client in a fixed order: it builds the client's services, saves its settings, creates the local
 * database, registers the hub client with ApiClient, connects, and runs a full sync. Its disposal
 * undoes those steps in reverse. Tests then read the local database through contexts from Local()
 * or call the server hub through ApiClient, polling with short delays where a change arrives
 * asynchronously.
 */
using ApiServer;
using BarnEntry;
using BarnEntry.Configuration;
using BarnEntry.Hubs;
using BarnEntry.Managers;
using BarnEntry.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Shared.Client;
using Shared.Data.DbContexts;
using Shared.Interfaces;

namespace Tests;

public class BarnEntryTests
{
    /// <summary>
    /// Terminal id that the default settings are expected to carry and that the client is
    /// configured with; after a sync the local database must hold a terminal with this id whose
    /// code is TR1.
    /// </summary>
    const string TR1 = "3F988997-4228-4C56-9A32-FDC2D7B6B6B8";

    /// <summary>
    /// Each call makes a new, uniquely named directory under the system temp path, so tests never
    /// share files; nothing here deletes them.
    /// </summary>
    static string NewDirectory() => Directory.CreateTempSubdirectory("barnentry-").FullName;

    [Fact]
    public void SettingsAreCopiedOnFirstLoadThenSavedAndReadBack()
    {
        var appHelperService = new AppHelperService(NewDirectory());
        var settingsManager = new SettingsManager(appHelperService);

        var settings = settingsManager.LoadSettings();
        Assert.True(File.Exists(Path.Combine(appHelperService.PermanentDirectory, "appsettings.json")));
        Assert.Equal(("127.0.0.1", TR1), (settings.ApiHost, settings.TerminalId));

        settings.ApiPort = 6123;
        settingsManager.SaveSettings(settings);
        // A fresh SettingsManager is used, so port 6123 has to come back through what SaveSettings
        // stored rather than through the object that was changed.
        Assert.Equal(6123, new SettingsManager(appHelperService).LoadSettings().ApiPort);
    }

    /// <summary>
    /// The stand-in server and a terminal joined as BarnEntry's start joins it, connected and fully synced.
    /// </summary>
    sealed class Terminal : IAsyncDisposable
    {
        public WebApplication Server = null!;
        /// <summary>
        /// Kept in a field so a server restarted on the same port opens the same database file and
        /// still holds earlier documents.
        /// </summary>
        public string ServerDb = Path.Combine(NewDirectory(), "server.db");
        public ServiceProvider Services = null!;
        public ApiClient ApiClient = null!;
        IDisposable _registration = null!;

        public static async Task<Terminal> StartAsync()
        {
            var terminal = new Terminal();
            // Port 0 lets the host pick a free port; the actual port is read back from its first
            // URL and put into the client settings.
            terminal.Server = await ApiServerHost.StartAsync(0, terminal.ServerDb);
            var port = new Uri(terminal.Server.Urls.First()).Port;
            var appHelperService = new AppHelperService(NewDirectory());
            var settings = new AppSettings { ApiHost = "127.0.0.1", ApiPort = port, TerminalId = TR1 };
            terminal.Services = new ServiceCollection().AddLogging()
                .AddBarnEntry(appHelperService, new SettingsManager(appHelperService), settings).BuildServiceProvider();
            // The same settings object goes to AddBarnEntry and to disk, so code that reloads
            // settings through SettingsManager sees the same host, port and terminal.
            new SettingsManager(appHelperService).SaveSettings(settings);
            // This context is disposed right after EnsureCreated; later reads resolve new contexts
            // through Local().
            using (var dbContext = terminal.Services.GetRequiredService<AppDbContext>())
                dbContext.Database.EnsureCreated();
            terminal.ApiClient = terminal.Services.GetRequiredService<ApiClient>();
            // The registration is disposed first in DisposeAsync, before the provider that owns
            // the hub client goes away.
            terminal._registration = terminal.ApiClient.RegisterClient(terminal.Services.GetRequiredService<ApiHubClient>());
            await terminal.ApiClient.ConnectAsync();
            // SyncAll runs only after ConnectAsync, so the full pull from the server happens
            // before any test reads the local database.
            await terminal.Services.GetRequiredService<DBSyncManager>().SyncAll();
            return terminal;
        }

        /// <summary>
        /// Each call must resolve a new context, since the one created during start is already
        /// disposed; polling loops therefore read fresh rows every round.
        /// </summary>
        public AppDbContext Local() => Services.GetRequiredService<AppDbContext>();

        public async ValueTask DisposeAsync()
        {
            _registration.Dispose();
            await Services.DisposeAsync();
            await Server.DisposeAsync();
            // Clears pooled SQLite connections so the local and server database files are no
            // longer held open.
            SqliteConnection.ClearAllPools();
        }
    }

    [Fact]
    public async Task SyncAllFillsAnEmptyLocalDatabaseFromTheServer()
    {
        await using var terminal = await Terminal.StartAsync();
        using var local = terminal.Local();

        Assert.Equal("Nome Empresa", (await local.Companies.SingleAsync()).Name);
        Assert.Equal("TR1", (await local.Terminals.FindAsync(Guid.Parse(TR1)))!.Code);
        // These counts come from the server seed: one company, two series, nine locations, one
        // user and two report files.
        Assert.Equal(2, await local.Series.CountAsync());
        Assert.Equal(9, await local.Locations.CountAsync());
        Assert.NotEmpty(await local.Products.ToListAsync());
        Assert.NotEmpty(await local.Employees.ToListAsync());
        Assert.Equal("teste", (await local.Users.SingleAsync()).Username);
        Assert.Equal(2, await local.ReportFiles.CountAsync());
    }

    [Fact]
    public async Task ALocationChangedOnTheServerReachesTheLocalDatabase()
    {
        await using var terminal = await Terminal.StartAsync();
        var location = (await terminal.ApiClient.Hub.Location_GetAllAsync()).First(l => l.Code == "WR1");
        location.Name = "Stock Recolha Norte";

        // The change is made only on the server, so the local row can change only through what the
        // server pushes to the connected terminal.
        await terminal.ApiClient.Hub.Location_UpdateAsync(location);

        // Polls up to 50 times at 100 ms, about five seconds, with a new context each round so a
        // cached entity cannot hide the update; the assertion after it reports the last state if
        // the update never arrives.
        for (var i = 0; i < 50 && (await terminal.Local().Locations.FindAsync(location.Id))!.Name != location.Name; i++)
            await Task.Delay(100);
        Assert.Equal(location.Name, (await terminal.Local().Locations.FindAsync(location.Id))!.Name);
    }

    [Fact]
    public async Task TrySyncDocumentPushesALocalDocumentOrAnswersFalseUntilTheNextConnect()
    {
        await using var terminal = await Terminal.StartAsync();
        var document = await terminal.Services.GetRequiredService<IDocumentService>()
            .SaveGRAsync(DocumentServiceTests.NewDocument(DocumentServiceTests.GR));
        var synchronizer = terminal.Services.GetRequiredService<DBSyncManager>();

        // True means the document reached the server while connected; the server copy is then
        // fetched with its allocations to check that each one carries a LotId.
        Assert.True(await synchronizer.TrySyncDocument(document.Id!.Value));
        var onServer = await terminal.ApiClient.Hub.Document_FindByIdAsync(document.Id.Value, ["DocumentLines.DocumentLineAllocations"]);
        Assert.Equal(document.Barcode, onServer!.Barcode);
        Assert.All(onServer.DocumentLines.SelectMany(l => l.DocumentLineAllocations), a => Assert.NotNull(a.LotId));

        var port = new Uri(terminal.Server.Urls.First()).Port;
        // With the server gone the client is disconnected, so the second document exists only
        // locally and TrySyncDocument answers false.
        await terminal.Server.DisposeAsync();
        var offline = await terminal.Services.GetRequiredService<IDocumentService>()
            .SaveGRAsync(DocumentServiceTests.NewDocument(DocumentServiceTests.GR));
        Assert.False(await synchronizer.TrySyncDocument(offline.Id!.Value));

        // On the next connect the terminal pushes its documents
        terminal.Server = await ApiServerHost.StartAsync(port, terminal.ServerDb);
        // Waits up to 100 rounds of 100 ms, about ten seconds, first for the reconnect and then
        // for the offline document to appear on the server; the null-conditional below turns a
        // document that never arrives into a failed comparison instead of an exception.
        for (var i = 0; i < 100 && (!terminal.ApiClient.IsConnected || await terminal.ApiClient.Hub.Document_FindByIdAsync(offline.Id.Value) == null); i++)
            await Task.Delay(100);
        Assert.Equal(offline.Barcode, (await terminal.ApiClient.Hub.Document_FindByIdAsync(offline.Id.Value))?.Barcode);
    }
}
