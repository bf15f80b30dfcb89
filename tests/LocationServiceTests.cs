/*
 * Queries seeded locations through LocationService, filtering by stock or egg production and by
 * whether a location lies in a given building. The expected names and counts come from the Test
 * data set.
 */
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.Events;

namespace Tests;

public class LocationServiceTests
{
    /// <summary>
    /// Building ids from the seed: Centre holds the stock locations checked below and Farm the egg
    /// production ones.
    /// </summary>
    static readonly Guid Centre = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446"), Farm = Guid.Parse("EEE61F40-3815-4692-8B39-839617A5A2E7");

    [Fact]
    public async Task Locations_with_stock_in_and_not_in_a_building()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = new LocationService(ctx, new DBLocationRepository(ctx), new EntityEventStore());

        // The five stock locations split into four inside Centre and one outside, so the two
        // building filters together cover the full set.
        Assert.Equal(5, (await service.GetWithStockAsync()).Count);
        // Sequences are compared in order, so the service must return these names in this order.
        Assert.Equal(["C1 - Armazem Produto Acabado", "C1 - Armazem Stock 1", "C1 - Armazem Stock 2", "C1 - Moba 500"],
            (await service.GetWithStockInBuildingAsync(Centre)).Select(l => l.Name));
        Assert.Equal(["Stock Recolha 1"], (await service.GetWithStockNotInBuildingAsync(Centre)).Select(l => l.Name));
    }

    [Fact]
    public async Task Locations_with_egg_production_in_a_building()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = new LocationService(ctx, new DBLocationRepository(ctx), new EntityEventStore());

        // Both egg production locations are in Farm, so the same filter on Centre yields an empty
        // list rather than an error.
        Assert.Equal(2, (await service.GetWithEggProductionAsync()).Count);
        Assert.Equal(["Pavilhao Recolha Gaiolas", "Pavilhao Recolha Solo"],
            (await service.GetWithEggProductionInBuildingAsync(Farm)).Select(l => l.Name));
        Assert.Empty(await service.GetWithEggProductionInBuildingAsync(Centre));
    }
}
