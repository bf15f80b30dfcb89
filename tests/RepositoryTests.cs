/*
 * Exercises DB repositories on a seeded database: text search with counts and pages, navigation
 * among series in default and custom order, sync decided by UpdatedAt, and add-or-update. The Test
 * data set holds three locations whose names contain Armazem and two series, CEN and CR1.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Repositories;

namespace Tests;

public class RepositoryTests
{
    [Fact]
    public async Task Search_counts_and_pages_in_the_default_order()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var repository = new DBLocationRepository(ctx);

        // The lowercase search term matches names spelled Armazem, so matching here ignores case.
        Assert.Equal(3, await repository.GetCountAsync("armazem"));
        // With page and size both 2, three matches leave a single row, the last in default order,
        // on the second page.
        Assert.Equal(["C1 - Armazem Stock 2"], (await repository.GetPaginatedAsync(2, 2, "armazem")).Select(l => l.Name));
    }

    [Fact]
    public async Task First_last_next_and_previous_follow_the_order_criteria()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var repository = new DBSeriesRepository(ctx);
        // Sorting by name ascending puts CR1 before CEN, the reverse of the default order.
        List<OrderCriterion<Series>> byName = [new(s => s.Name, SortDirection.Ascending)];

        var first = (await repository.GetFirstAsync())!;
        Assert.Equal(("CEN", "CR1"), (first.Code, (await repository.GetLastAsync())!.Code));
        Assert.Equal("CR1", (await repository.GetNextAsync(first.Id!.Value))!.Code);
        // CEN is first in default order, so it has no previous entry.
        Assert.Null(await repository.GetPreviousAsync(first.Id!.Value));
        Assert.Equal("CR1", (await repository.GetFirstAsync(byName))!.Code);
        Assert.Equal("CEN", (await repository.GetLastAsync(byName))!.Code);
        // Under the name order CEN is last, so it has no next entry.
        Assert.Null(await repository.GetNextAsync(first.Id!.Value, byName));
    }

    [Fact]
    public async Task Sync_keeps_the_newer_UpdatedAt()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var repository = new DBSeriesRepository(ctx);
        var stored = await repository.AddAsync(new Series { Code = "S1" });
        // Each incoming copy shares the stored Id and CreatedAt and differs only in Code and in an
        // UpdatedAt shifted by the given minutes.
        Series Incoming(string code, int minutes) => new() { Id = stored.Id, Code = code, CreatedAt = stored.CreatedAt, UpdatedAt = stored.UpdatedAt.AddMinutes(minutes) };

        // A copy one minute older is ignored, so the stored code stays S1.
        await repository.SyncManyAsync([Incoming("OLD", -1)]);
        Assert.Equal("S1", (await repository.FindByIdAsync(stored.Id!.Value))!.Code);

        // A copy one minute newer replaces the row, including its UpdatedAt, and a series with an
        // unknown Id is inserted in the same call.
        await repository.SyncManyAsync([Incoming("NEW", 1), new Series { Id = Guid.NewGuid(), Code = "S2" }]);
        var synced = (await repository.FindByIdAsync(stored.Id!.Value))!;
        Assert.Equal(("NEW", stored.UpdatedAt.AddMinutes(1)), (synced.Code, synced.UpdatedAt));
        Assert.NotNull(await repository.FindByCodeAsync("S2"));
    }

    [Fact]
    public async Task AddOrUpdate_adds_a_new_entity_and_updates_a_stored_one()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var repository = new DBSeriesRepository(ctx);

        // A series without an Id is added; the second call, holding that Id, updates the row
        // instead of inserting another.
        var series = await repository.AddOrUpdateAsync(new Series { Code = "S1" });
        series.Code = "S2";
        await repository.AddOrUpdateAsync(series);

        var stored = Assert.Single(await repository.GetAllAsync(), s => s.Id == series.Id);
        Assert.Equal("S2", stored.Code);
        // Two seeded series plus the one added make three, so the second call inserted nothing.
        Assert.Equal(3, (await repository.GetAllAsync()).Count);
        Assert.NotEqual(default, stored.CreatedAt);
    }
}
