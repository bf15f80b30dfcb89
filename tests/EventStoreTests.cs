/*
 * Checks that services publish to an EntityEventStore when they update. LocationService raises an
 * EntitiesChangedEvent with created, updated and deleted counts, while TerminalService raises an
 * EntityChangedEvent carrying the entity. In each test the service, repository and store share one
 * context, and a registered handler records the events raised while a seeded row is updated.
 */
using Shared.Data.Entities;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.Events;

namespace Tests;

public class EventStoreTests
{
    [Fact]
    public async Task Updating_a_location_runs_the_handler_of_EntitiesChangedEvent()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var store = new EntityEventStore();
        var service = new LocationService(ctx, new DBLocationRepository(ctx), store);
        var changes = new List<EntitiesChangedEvent<Location>>();
        // The handler must return a Task; it records the event and completes at once.
        store.RegisterHandler<EntitiesChangedEvent<Location>>(e => { changes.Add(e); return Task.CompletedTask; });
        var location = (await service.GetFirstAsync())!;

        location.Name = "Renomeado";
        await service.UpdateAsync(location);

        var change = Assert.Single(changes);
        // A single update yields exactly one event, counted as 0 created, 1 updated and 0 deleted.
        Assert.Equal((0, 1, 0), (change.CreatedCount, change.UpdatedCount, change.DeletedCount));
    }

    [Fact]
    public async Task Updating_a_terminal_runs_the_handler_of_EntityChangedEvent()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var store = new EntityEventStore();
        var service = new TerminalService(ctx, new DBTerminalRepository(ctx), store);
        var changed = new List<Terminal>();
        store.RegisterHandler<EntityChangedEvent<Terminal>>(e => { changed.Add(e.Entity); return Task.CompletedTask; });
        var terminal = (await service.FindByCodeAsync("TR1"))!;

        terminal.Name = "Recolha 2";
        await service.UpdateAsync(terminal);

        // The handler received the entity with its new name, and FindByIdAsync returns that name
        // too.
        Assert.Equal(["Recolha 2"], changed.Select(t => t.Name));
        Assert.Equal("Recolha 2", (await service.FindByIdAsync(terminal.Id!.Value))!.Name);
    }
}
