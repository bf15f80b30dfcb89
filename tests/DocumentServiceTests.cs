using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.Events;

namespace Tests;

public class DocumentServiceTests
{
    /// <summary>
    /// Ids of rows seeded by the test data set. GR and NewDocument are internal because
    /// BarnEntryTests builds its documents with them.
    /// </summary>
    internal static readonly Guid GR = Guid.Parse("705915e7-5ee3-485d-9efb-f2856df97ce8"), GT = Guid.Parse("9a8d35a9-db03-4725-9e34-f01ff85d696d");
    static readonly Guid RM = Guid.Parse("6d064491-dd82-4862-9c67-f84323ae71ee");
    static readonly Guid CEN = Guid.Parse("EBCC79D4-342F-45C1-8EFE-499F5F59C272"), CR1 = Guid.Parse("90A0715F-5B29-471F-BB6F-243DA55EE9EE");
    static readonly Guid Solo = Guid.Parse("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"), Unit = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923");
    static readonly Guid Barn = Guid.Parse("9D169F89-1AF0-401C-ABEF-F540FFC81DB5"), Stock = Guid.Parse("55202C59-4421-4C40-BAA5-92750AD29D05");
    static readonly Guid Employee = Guid.Parse("94D570FA-6DC7-46EB-9283-5D7607FE31D7");
    static readonly Guid Hatchery = Guid.Parse("9706615D-226D-42DC-A9A5-E7EBF0AB2585"), Pallet = Guid.Parse("9E11699F-333C-48BD-98B1-2FA1C3FE65E1");

    /// <summary>
    /// All repositories share one context, with a new EntityEventStore that has no handlers. The
    /// arguments follow the constructor's order.
    /// </summary>
    static DocumentService NewService(AppDbContext ctx) => new(ctx, new DBCountryRepository(ctx), new DBCustomerRepository(ctx),
        new DBDocumentRepository(ctx), new DBDocumentLineRepository(ctx), new DBDocumentLineAllocationRepository(ctx),
        new DBDocumentStatusRepository(ctx), new DBDocumentTypeRepository(ctx), new DBDriverRepository(ctx), new DBEmployeeRepository(ctx),
        new DBHandlingUnitRepository(ctx), new DBHandlingUnitTypeRepository(ctx), new DBLocationRepository(ctx), new DBLotRepository(ctx),
        new DBLotTypeRepository(ctx), new DBProductRepository(ctx), new DBSeriesRepository(ctx), new DBSupplierRepository(ctx),
        new DBUOMRepository(ctx), new DBVehicleRepository(ctx), new EntityEventStore());

    // Two lines, each allocated to a new hatchery lot L1 and a new pallet
    internal static Document NewDocument(Guid documentTypeId, Guid? originLocationId = null) => new()
    {
        DocumentTypeId = documentTypeId, SeriesId = CR1, Date = new DateTime(2025, 3, 14), CreatedByEmployeeId = Employee,
        OriginLocationId = originLocationId ?? Barn, DestinationLocationId = Stock,
        DocumentLines = [NewLine(1), NewLine(2)]
    };

    static DocumentLine NewLine(int lineNumber) => new()
    {
        LineNumber = lineNumber, ProductId = Solo, UOMId = Unit, Quantity = 360,
        DocumentLineAllocations = [new()
        {
            ProductId = Solo, UOMId = Unit, Quantity = 360,
            Lot = new Lot { Code = "L1", LotTypeId = Hatchery, SeriesId = CR1, ProductId = Solo },
            DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = Pallet }
        }]
    };

    [Fact]
    public async Task SaveGRAsync_numbers_the_document_and_creates_its_lot_and_pallets()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = NewService(ctx);

        var first = await service.SaveGRAsync(NewDocument(GR));
        var withNote = NewDocument(GR);
        withNote.DocumentLines.Add(new DocumentLine { LineNumber = 3, LineType = "note", Description = "Entregue às 8h" });
        var second = await service.SaveGRAsync(withNote);

        // Numbers run per type and series, so the second GR in CR1 gets 2. The barcode is "GR" +
        // "." + "CR1" + "000001".
        Assert.Equal((1, "GR.CR1000001", 2), (first.Number, first.Barcode, second.Number));
        // These names are copied onto the document from the seeded location, country and employee
        // rows.
        Assert.Equal(("GR", "Pavilhao Recolha Solo", "Morada Recolha 1", "Portugal", "Stock Recolha 1", "Funcionário Teste"),
            (first.DocumentTypeCode, first.OriginLocationName, first.OriginLocationAddress, first.OriginLocationCountryName,
             first.DestinationLocationName, first.CreatedByEmployeeName));
        var lines = await new DBDocumentLineRepository(ctx).GetByDocumentIdAsync(first.Id!.Value, ["DocumentLineAllocations"]);
        Assert.Equal(("OVO FRESCO CAT A - SOLO", "UN", 360.0), (lines[0].Description, lines[0].UOMAbbreviation, lines[0].BaseQuantity));
        // All four allocations across both documents name lot L1 with the same type, series and
        // product. Only one lot is created, so later saves reuse it.
        var lot = Assert.Single(await new DBLotRepository(ctx).GetAllAsync());
        Assert.All(lines.SelectMany(l => l.DocumentLineAllocations), a => Assert.Equal(lot.Id, a.LotId));
        var pallets = await new DBHandlingUnitRepository(ctx).GetAllAsync();
        // Two pallets per document. Each label is CR1, then WR1, the document date as yyMMdd
        // (250314), then a four-digit counter. The counter keeps running across documents: 0001 to
        // 0004.
        Assert.Equal(["CR1WR12503140001", "CR1WR12503140002", "CR1WR12503140003", "CR1WR12503140004"],
            pallets.OrderBy(p => p.Counter).Select(p => p.LabelCode));
        // A note line keeps its text and has no product. It adds no allocation and no pallet,
        // which is why there are four pallets and not more.
        var note = Assert.Single(await new DBDocumentLineRepository(ctx).GetByDocumentIdAsync(second.Id!.Value), l => l.LineType == "note");
        Assert.Equal(("Entregue às 8h", null), (note.Description, note.ProductId));
    }

    [Fact]
    public async Task SaveGRAsync_refuses_an_invalid_origin_location()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = NewService(ctx);

        // ThrowsAsync requires the exact type Exception. The refused save must also leave no
        // document behind.
        var error = await Assert.ThrowsAsync<Exception>(() => service.SaveGRAsync(NewDocument(GR, Guid.NewGuid())));

        Assert.Equal("Local origem inválido", error.Message);
        Assert.Empty(await service.GetAllAsync());
    }

    [Fact]
    public async Task ConvertGTtoRM_copies_the_lines_and_GetDocumentWithRelatedList_returns_both()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = NewService(ctx);
        var gt = await service.SaveGTAsync(NewDocument(GT));

        var rm = await service.ConvertGTtoRM(gt.Id!.Value);

        // Converting a GT gives an RM in series CEN, numbered from 1 there, that points back to
        // the GT.
        Assert.Equal((RM, CEN, 1, "RM.CEN000001", gt.Id), (rm.DocumentTypeId, rm.SeriesId, rm.Number, rm.Barcode, rm.RelatedDocumentId));
        var related = await service.GetDocumentWithRelatedList(rm.Id!.Value, ["DocumentLines.DocumentLineAllocations"]);
        // The source document comes first, then the converted one.
        Assert.Equal([gt.Id, rm.Id], related.Select(d => d.Id));
        // Both allocations are copied along with their lots.
        Assert.Equal(2, related[1].DocumentLines.SelectMany(l => l.DocumentLineAllocations).Count(a => a.LotId != null));
    }

    [Fact]
    public async Task SetDocumentStatusAsync_sets_the_status_of_the_code()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = NewService(ctx);
        var document = await service.SaveGRAsync(NewDocument(GR));

        await service.SetDocumentStatusAsync(document.Id!.Value, "finished");

        var stored = await service.FindByIdAsync(document.Id!.Value, ["DocumentStatus", "DocumentLines"]);
        // Setting the status leaves the document's two lines in place.
        Assert.Equal(("finished", 2), (stored!.DocumentStatus!.Code, stored.DocumentLines.Count));
    }

    [Fact]
    public async Task GetPaginatedOfTypeAndSeriesAsync_page_minus_one_is_the_last_page()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = NewService(ctx);
        // Three GRs and one GT in CR1. The GT must not count in the GR pages.
        for (var number = 1; number <= 3; number++)
            await service.AddAsync(new Document { DocumentTypeId = GR, SeriesId = CR1, Number = number, Date = new DateTime(2025, 3, number) });
        await service.AddAsync(new Document { DocumentTypeId = GT, SeriesId = CR1, Number = 1, Date = new DateTime(2025, 3, 9) });

        // Page -1 means the last page. With 3 items and a page size of 2 there are 2 pages, and
        // the last one holds only number 3.
        var page = await service.GetPaginatedOfTypeAndSeriesAsync(GR, CR1, -1, 2);

        Assert.Equal((2, 2, 3), (page.CurrentPage, page.TotalPages, page.TotalItems));
        Assert.Equal([3], page.Items.Select(d => d.Number));
        // An include name that is not a navigation makes the query throw.
        await Assert.ThrowsAsync<InvalidOperationException>(() => service.GetPaginatedOfTypeAndSeriesAsync(GR, CR1, 1, 2, includeProperties: ["Nothing"]));
    }

    [Fact]
    public async Task SyncManyAsync_skips_an_older_document_and_replaces_the_lines_of_a_newer_one()
    {
        using var db = new TestDb();
        using var ctx = db.NewContext();
        var service = NewService(ctx);
        var stored = await service.SaveGRAsync(NewDocument(GR));
        // A copy of the stored document with UpdatedAt shifted by the given minutes and a single
        // line of the given quantity.
        async Task<Document> Incoming(int minutes, double quantity)
        {
            var document = (await service.FindByIdAsync(stored.Id!.Value))!;
            document.UpdatedAt = stored.UpdatedAt.AddMinutes(minutes);
            document.DocumentLines = [new DocumentLine { LineNumber = 1, ProductId = Solo, UOMId = Unit, Quantity = quantity }];
            return document;
        }
        var lineRepository = new DBDocumentLineRepository(ctx);

        // One minute older than the stored document, so it is skipped and both lines of 360 stay.
        await service.SyncManyAsync([await Incoming(-1, 1)]);
        Assert.Equal([360.0, 360.0], (await lineRepository.GetByDocumentIdAsync(stored.Id!.Value)).Select(l => l.Quantity));

        // Newer, so its lines replace the stored ones entirely and its UpdatedAt is kept.
        await service.SyncManyAsync([await Incoming(1, 5)]);
        Assert.Equal([5.0], (await lineRepository.GetByDocumentIdAsync(stored.Id!.Value)).Select(l => l.Quantity));
        Assert.Equal(stored.UpdatedAt.AddMinutes(1), (await service.FindByIdAsync(stored.Id!.Value))!.UpdatedAt);

        // Incoming(1, …) now equals the stored UpdatedAt. An equal time is not newer, so the
        // document is skipped.
        await service.SyncManyAsync([await Incoming(1, 7)]);
        Assert.Equal([5.0], (await lineRepository.GetByDocumentIdAsync(stored.Id!.Value)).Select(l => l.Quantity));
    }
}
