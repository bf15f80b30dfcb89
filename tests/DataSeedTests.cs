/*
 * Builds a new database for each AppDataSet and checks its seed rows. The GR document type,
 * hatchery lot type and finished status must appear in every set, and the Test set must also hold
 * terminal TR1 with its series, location and company.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Enums;

namespace Tests;

public class DataSeedTests
{
    [Theory]
    [InlineData(AppDataSet.Company)]
    [InlineData(AppDataSet.Test)]
    [InlineData(AppDataSet.Draralix)]
    public async Task EachDataSetCreatesTheDatabaseWithTheReferenceSeeds(AppDataSet dataSet)
    {
        // Each data set gets its own file, so the reference rows found here come from that set's
        // seed alone.
        using var db = new TestDb(dataSet);
        await using var context = db.NewContext();

        Assert.Equal("Guia de Recolha", (await context.DocumentTypes.SingleAsync(d => d.Code == "GR")).Description);
        Assert.Equal("Postura", (await context.LotTypes.SingleAsync(l => l.Code == "hatchery")).Name);
        Assert.NotNull(await context.DocumentStatuses.SingleAsync(s => s.Code == "finished"));
    }

    [Fact]
    public async Task TestDataSeedHoldsTheTerminalWithItsSeriesAndLocation()
    {
        using var db = new TestDb(AppDataSet.Test);
        await using var context = db.NewContext();

        // SingleAsync fails on zero or several TR1 terminals; its SeriesId and LocationId must
        // then resolve to seeded rows.
        var terminal = await context.Terminals.SingleAsync(t => t.Code == "TR1");
        Assert.NotNull(await context.Series.FindAsync(terminal.SeriesId));
        Assert.NotNull(await context.Locations.FindAsync(terminal.LocationId));
        Assert.NotNull(await context.Companies.FindAsync(Guid.Empty));
    }
}
