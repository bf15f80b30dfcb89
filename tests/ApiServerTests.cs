using System.Collections.Concurrent;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Data.Sqlite;
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Interfaces;

namespace Tests;

/// <summary>
/// The client services through a real ApiClient against the API server stand-in on a free loopback port.
/// </summary>
public sealed class ApiServerTests : IClassFixture<ApiServerTests.Server>
{
    /// <summary>
    /// Fixed ids used below as the document type (GR), the series (CR1, CEN), the building
    /// (Centro1), the product, unit, locations, lot type and handling unit type that the saved
    /// documents point at.
    /// </summary>
    static readonly Guid GR = Guid.Parse("705915e7-5ee3-485d-9efb-f2856df97ce8"), CR1 = Guid.Parse("90A0715F-5B29-471F-BB6F-243DA55EE9EE");
    static readonly Guid CEN = Guid.Parse("EBCC79D4-342F-45C1-8EFE-499F5F59C272"), Centro1 = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446");
    static readonly Guid Solo = Guid.Parse("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"), Unit = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923");
    static readonly Guid Barn = Guid.Parse("9D169F89-1AF0-401C-ABEF-F540FFC81DB5"), Stock = Guid.Parse("55202C59-4421-4C40-BAA5-92750AD29D05");
    static readonly Guid Hatchery = Guid.Parse("9706615D-226D-42DC-A9A5-E7EBF0AB2585"), Pallet = Guid.Parse("9E11699F-333C-48BD-98B1-2FA1C3FE65E1");

    readonly Server _server;
    /// <summary>
    /// xUnit builds a new test class instance for every test, so handlers registered here never
    /// reach another test.
    /// </summary>
    readonly EntityEventStore _events = new();

    public ApiServerTests(Server server) => _server = server;

    /// <summary>
    /// One line and one allocation of 360 Solo. The allocation's origin and destination default to
    /// null, and its Lot and HandlingUnit are sent without ids, so the server has to create them.
    /// </summary>
    static Document NewGR(Guid seriesId, Guid? allocationOrigin = null, Guid? allocationDestination = null) => new()
    {
        DocumentTypeId = GR, SeriesId = seriesId, Date = new DateTime(2025, 3, 14), OriginLocationId = Barn, DestinationLocationId = Stock,
        DocumentLines = [new()
        {
            LineNumber = 1, ProductId = Solo, UOMId = Unit, Quantity = 360,
            DocumentLineAllocations = [new()
            {
                ProductId = Solo, UOMId = Unit, Quantity = 360, OriginLocationId = allocationOrigin, DestinationLocationId = allocationDestination,
                Lot = new Lot { Code = "L1", LotTypeId = Hatchery, SeriesId = seriesId, ProductId = Solo },
                DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = Pallet }
            }]
        }]
    };

    [Fact]
    public async Task A_read_with_includes_returns_the_related_entities()
    {
        // "Parent" asks the server to load each location's parent; without it Parent would be null
        // and the second assertion would throw.
        var locations = await new LocationService(_server.Client, _events).GetWithStockInBuildingAsync(Centro1, ["Parent"]);

        // The expected codes are in order, so this also relies on the order the server returns.
        Assert.Equal(["WC1PA", "WC11", "WC12", "WC1M1"], locations.Select(l => l.Code));
        Assert.All(locations, l => Assert.Equal("Centro 1", l.Parent!.Name));
    }

    [Fact]
    public async Task Add_update_and_delete_reach_the_registered_client()
    {
        var employees = new EmployeeService(_server.Client, _events);
        Guid? createdId = null;
        var deletedEvents = 0;
        _events.RegisterHandler<EntityCreatedEvent<Employee>>(e => { createdId = e.Entity.Id; return Task.CompletedTask; });
        _events.RegisterHandler<EntityDeletedEvent<Employee>>(_ => { deletedEvents++; return Task.CompletedTask; });

        var employee = await employees.AddAsync(new Employee { Code = "T1", Name = "Ana" });
        Assert.Equal(employee.Id, createdId);
        employee.Name = "Ana Maria";
        await employees.UpdateAsync(employee);
        Assert.True(await employees.DeleteAsync(employee));
        // A second delete of the same employee returns false and raises no event, so deletedEvents
        // stays 1.
        Assert.False(await employees.DeleteAsync(employee));
        Assert.Equal(1, deletedEvents);

        Assert.Null(await employees.FindByIdAsync(employee.Id!.Value));
        // The Recorder writes an Employee argument as its Name, so each call reads as its method
        // name followed by that name.
        await _server.Heard("Employee_Created Ana", "Employee_Updated Ana Maria", "Employee_Deleted Ana Maria");
    }

    [Fact]
    public async Task A_failing_event_handler_fails_the_add()
    {
        _events.RegisterHandler<EntityCreatedEvent<HandlingUnitType>>(_ => throw new InvalidOperationException("handler"));

        // The handler's exception comes out of AddAsync itself instead of being swallowed.
        await Assert.ThrowsAsync<InvalidOperationException>(() => new HandlingUnitTypeService(_server.Client, _events).AddAsync(new HandlingUnitType { Code = "HX", Name = "Caixa" }));
    }

    [Fact]
    public async Task SaveMany_counts_the_created_and_updated_and_raises_Changed()
    {
        var employees = new EmployeeService(_server.Client, _events);
        var stored = await employees.AddAsync(new Employee { Code = "S1", Name = "Rui" });
        stored.Name = "Rui Costa";

        var result = await employees.SaveManyAsync([stored, new Employee { Code = "S2", Name = "Rita" }]);

        // Both counts are 1: the stored employee is updated and "S2" is created.
        Assert.Equal((1, 1), result);
        Assert.Equal("Rui Costa", (await employees.FindByCodeAsync("S1"))!.Name);
        // The three numbers are the callback's arguments joined by commas.
        await _server.Heard("Employees_Changed 1,1,0");
    }

    [Fact]
    public async Task A_document_saved_through_the_hub_gets_its_number_barcode_lot_and_pallet()
    {
        var documents = new DocumentService(_server.Client, _events);

        var saved = await documents.SaveGRAsync(NewGR(CR1));

        // Number 1 holds only because no other test saves a document in series CR1; the stock test
        // uses CEN for this reason.
        Assert.Equal((1, "GR.CR1000001"), (saved.Number, saved.Barcode));
        // The dotted include loads the lines and, under each line, its allocations.
        var found = await documents.FindByBarcodeAsync("GR.CR1000001", ["DocumentLines.DocumentLineAllocations"]);
        var allocation = Assert.Single(found!.DocumentLines.SelectMany(l => l.DocumentLineAllocations));
        Assert.True(allocation is { LotId: not null, DestinationHandlingUnitId: not null });
        await _server.Heard("Document_Created GR.CR1000001");
    }

    [Fact]
    public async Task A_document_without_lines_is_refused_with_the_server_message()
    {
        // A document with no lines fails on the server, and the hub's exception carries the
        // server's message.
        var error = await Assert.ThrowsAsync<HubException>(() => new DocumentService(_server.Client, _events).SaveGRAsync(new Document { DocumentTypeId = GR, SeriesId = CR1 }));

        Assert.Contains("Documento sem linhas!", error.Message);
    }

    [Fact]
    public async Task Stock_is_what_the_allocations_moved_into_a_location_minus_what_left_it()
    {
        await new DocumentService(_server.Client, _events).SaveGRAsync(NewGR(CEN, Barn, Stock));
        var inventory = new InventoryService(_server.Client);

        var levels = await inventory.GetStockLevelsAsync(new InventoryFilter { ProductId = Solo });

        // The allocation moves 360 from Barn to Stock, which gives -360 at Barn and +360 at Stock.
        // The other tests' allocations have no location, so they add no level here.
        Assert.Equal([(Barn, -360m), (Stock, 360m)], levels.Select(l => (l.LocationId, l.Quantity)).OrderBy(l => l.Quantity));
        // Only the destination side carries the new pallet, so the pallet is counted in Stock and
        // not in Barn.
        Assert.Single(await inventory.GetHandlingUnitsInLocationAsync(Stock));
        Assert.Empty(await inventory.GetHandlingUnitsInLocationAsync(Barn));
    }

    /// <summary>
    /// The stand-in on a free port with a new database file, and a connected ApiClient whose callbacks are recorded
    /// </summary>
    public sealed class Server : IAsyncLifetime
    {
        /// <summary>
        /// A new file for each fixture, so runs never share data.
        /// </summary>
        readonly string _dbPath = Path.Combine(Path.GetTempPath(), $"apiserver-{Guid.NewGuid():N}.db");
        WebApplication _app = null!;
        readonly Recorder _recorder = (Recorder)DispatchProxy.Create<IApiHubClient, Recorder>();
        public ApiClient Client { get; private set; } = null!;

        public async Task InitializeAsync()
        {
            // Port 0 lets the server pick a free port, which is read back from its bound URL.
            _app = await ApiServer.ApiServerHost.StartAsync(0, _dbPath);
            Client = new ApiClient(new Settings("127.0.0.1", new Uri(_app.Urls.First()).Port));
            // Registered before connecting, so no callback arrives without the recorder in place.
            Client.RegisterClient((IApiHubClient)_recorder);
            await Client.ConnectAsync(new CancellationTokenSource(TimeSpan.FromSeconds(30)).Token);
        }

        /// <summary>
        /// Polls up to 100 times, 50 ms apart, until every expected call is recorded. Assert.Subset
        /// then fails with the calls still missing; calls from other tests are ignored.
        /// </summary>
        public async Task Heard(params string[] calls)
        {
            for (var wait = 0; wait < 100 && !calls.All(_recorder.Calls.Contains); wait++)
                await Task.Delay(50);
            Assert.Subset(_recorder.Calls.ToHashSet(), calls.ToHashSet());
        }

        public async Task DisposeAsync()
        {
            await Client.DisposeAsync();
            await _app.StopAsync();
            await _app.DisposeAsync();
            // SQLite connection pools keep the file open, and the file can't be deleted while it
            // is open.
            SqliteConnection.ClearAllPools();
            File.Delete(_dbPath);
        }
    }

    /// <summary>
    /// DispatchProxy.Create needs a class that is not sealed and has a public parameterless
    /// constructor.
    /// </summary>
    public class Recorder : DispatchProxy
    {
        public ConcurrentQueue<string> Calls { get; } = new();

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            Calls.Enqueue($"{method!.Name} " + string.Join(",", args!.Select(a => a switch
            {
                Employee e => e.Name,
                Document d => d.Barcode,
                _ => a
            })));
            // Each IApiHubClient method gets a completed Task back, so every callback must return
            // Task.
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Supplies the host and port that the ApiClient reads.
    /// </summary>
    record Settings(string ApiHost, int ApiPort) : IClientSettings;
}
