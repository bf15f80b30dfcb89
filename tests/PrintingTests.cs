/*
 * Drives DocumentPrintingService against a seeded SQLite database and a ReportManager that writes
 * print jobs as JSON files into a temp folder. Each test reads the single job back to check its
 * report, printer and parameters. The constructor builds DocumentService from one repository per
 * entity on a shared context, stores a report file under the path the tests print with, and points
 * ServiceLocator at the ReportManager; Dispose removes the context, the database and the job
 * folder. SaveGT supplies a two-line document, and the last test swaps ServiceLocator for
 * DispatchProxy fakes to control the order in which the reprint dialog's loads finish.
 */
using System.Reflection;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Reporting;
using Reporting.Interfaces;
using Shared.Client.Interfaces;
using Shared.Client.ViewModels;
using DocumentPrintingService = Shared.Client.Services.DocumentPrintingService;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.DI.Infrastructure;
using Shared.Events;
using Shared.Interfaces;
using Shared.QR;

namespace Tests;

public sealed class PrintingTests : IDisposable
{
    /// <summary>
    /// Keys of rows in the Test data set that the saved document refers to.
    /// </summary>
    static readonly Guid GT = Guid.Parse("9a8d35a9-db03-4725-9e34-f01ff85d696d"), CR1 = Guid.Parse("90A0715F-5B29-471F-BB6F-243DA55EE9EE");
    static readonly Guid Solo = Guid.Parse("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"), Unit = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923");
    static readonly Guid Barn = Guid.Parse("9D169F89-1AF0-401C-ABEF-F540FFC81DB5"), Stock = Guid.Parse("55202C59-4421-4C40-BAA5-92750AD29D05");
    static readonly Guid Hatchery = Guid.Parse("9706615D-226D-42DC-A9A5-E7EBF0AB2585"), Pallet = Guid.Parse("9E11699F-333C-48BD-98B1-2FA1C3FE65E1");
    /// <summary>
    /// Used both as the stored ReportFile path and as the report requested; printing looks the
    /// report up by this path, and an unknown path fails, as the missing-report test shows.
    /// </summary>
    const string Report = @"documents\transport.frx";

    readonly TestDb _db = new();
    readonly AppDbContext _ctx;
    readonly DocumentService _documentService;
    readonly DocumentPrintingService _printing;
    /// <summary>
    /// xUnit creates a new class instance for each test, so every test gets its own job folder; the
    /// folder appears only once a job is written.
    /// </summary>
    readonly string _printJobs = Path.Combine(Path.GetTempPath(), $"printjobs-{Guid.NewGuid():N}");

    public PrintingTests()
    {
        _ctx = _db.NewContext();
        var ctx = _ctx;
        _documentService = new(ctx, new DBCountryRepository(ctx), new DBCustomerRepository(ctx),
            new DBDocumentRepository(ctx), new DBDocumentLineRepository(ctx), new DBDocumentLineAllocationRepository(ctx),
            new DBDocumentStatusRepository(ctx), new DBDocumentTypeRepository(ctx), new DBDriverRepository(ctx), new DBEmployeeRepository(ctx),
            new DBHandlingUnitRepository(ctx), new DBHandlingUnitTypeRepository(ctx), new DBLocationRepository(ctx), new DBLotRepository(ctx),
            new DBLotTypeRepository(ctx), new DBProductRepository(ctx), new DBSeriesRepository(ctx), new DBSupplierRepository(ctx),
            new DBUOMRepository(ctx), new DBVehicleRepository(ctx), new EntityEventStore());
        var reportFiles = new ReportFileService(ctx);
        // Wait blocks because a constructor cannot await; the content is a minimal report body
        // stored as UTF-8 bytes.
        reportFiles.SyncManyAsync([new ReportFile { Id = Guid.NewGuid(), Path = Report, Content = "<Report/>"u8.ToArray() }]).Wait();
        _printing = new DocumentPrintingService(new CompanyService(ctx, new DBCompanyRepository(ctx), new EntityEventStore()), _documentService, reportFiles);
        // ServiceLocator is static, so each constructor initializes it again with a ReportManager
        // writing to this instance's folder.
        ServiceLocator.Initialize(new ServiceCollection().AddSingleton<IReportManager>(new ReportManager(_printJobs)).BuildServiceProvider());
    }

    public void Dispose()
    {
        _ctx.Dispose();
        _db.Dispose();
        if (Directory.Exists(_printJobs))
            Directory.Delete(_printJobs, true);
    }

    // A GT document with two lines, each on a new pallet of hatchery lot L1
    async Task<Document> SaveGT() => await _documentService.SaveGTAsync(new Document
    {
        DocumentTypeId = GT, SeriesId = CR1, Date = new DateTime(2025, 3, 14), OriginLocationId = Barn, DestinationLocationId = Stock,
        DocumentLines = [.. new[] { 1, 2 }.Select(n => new DocumentLine
        {
            LineNumber = n, ProductId = Solo, UOMId = Unit, Quantity = 360,
            DocumentLineAllocations = [new()
            {
                // Each allocation creates its own pallet, while both use lot code L1, so the
                // labels test expects two distinct label codes, each with L1 and 360.
                ProductId = Solo, UOMId = Unit, Quantity = 360,
                Lot = new Lot { Code = "L1", LotTypeId = Hatchery, SeriesId = CR1, ProductId = Solo },
                DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = Pallet }
            }]
        })]
    });

    JsonNode PrintJob()
    {
        // Assert.Single fails if the print wrote no job or more than one.
        var job = JsonNode.Parse(File.ReadAllText(Assert.Single(Directory.GetFiles(_printJobs))))!;
        Assert.Equal((Report, "Impressora 1"), ((string?)job["Report"], (string?)job["Printer"]));
        // Each parameter holds an array of rows; Company[0] is the company row.
        Assert.Equal("Nome Empresa", (string?)job["Parameters"]!["Company"]![0]!["Name"]);
        return job["Parameters"]!;
    }

    [Fact]
    public async Task PrintDocument_with_QR_prints_the_document_and_QR_parts_of_it_and_its_related_documents()
    {
        var gt = await SaveGT();
        // Converting the GT into an RM gives a related document, so the RM's QR parts have to
        // carry both documents, GT first.
        var rm = await _documentService.ConvertGTtoRM(gt.Id!.Value);

        await _printing.PrintDocument(rm.Id!.Value, "Impressora 1", Report, printQR: true);

        var parameters = PrintJob();
        var document = parameters["Document"]![0]!;
        // The RM keeps both lines of the GT.
        Assert.Equal((rm.Number, "RM", 2), ((int)document["Number"]!, (string?)document["DocumentTypeCode"], document["Lines"]!.AsArray().Count));
        Assert.Equal("OVO FRESCO CAT A - SOLO", (string?)document["Lines"]![0]!["ProductName"]);
        // Each QR text is parsed back into a part and the order is reversed before decoding, so
        // the result must not depend on the order in which the parts were printed.
        var parts = parameters["QRCodes"]!.AsArray().Select(p => QRCodePart.Parse((string)p!["Text"]!)).Reverse();
        var documents = new DocumentQRService().DeserializeDocuments(parts);
        Assert.Equal([gt.Id, rm.Id], documents.Select(d => d.Id));
        Assert.All(documents, d => Assert.Equal(2, d.DocumentLines.Count));
    }

    [Fact]
    public async Task PrintDocument_without_QR_prints_no_QR_parts()
    {
        var gt = await SaveGT();

        await _printing.PrintDocument(gt.Id!.Value, "Impressora 1", Report);

        var parameters = PrintJob();
        Assert.Equal(gt.Barcode, (string?)parameters["Document"]![0]!["Barcode"]);
        // Without printQR the QRCodes array is present but empty, whereas a label print (below)
        // has no QRCodes entry at all.
        Assert.Empty(parameters["QRCodes"]!.AsArray());
    }

    [Fact]
    public async Task PrintLabels_prints_a_label_for_each_pallet_with_its_lot()
    {
        var gt = await SaveGT();

        await _printing.PrintLabels(gt.Id!.Value, "Impressora 1", Report);

        var parameters = PrintJob();
        var labels = parameters["Document"]![0]!["Lines"]!.AsArray().SelectMany(l => l!["Allocations"]!.AsArray()).ToList();
        // Null codes are left out, and two distinct codes remain, one per pallet.
        Assert.Equal(2, labels.Select(l => (string?)l!["HandlingUnitLabelCode"]).Distinct().Count(code => code != null));
        Assert.All(labels, l => Assert.Equal(("L1", 360.0), ((string?)l!["LotCode"], (double)l["Quantity"]!)));
        Assert.Null(parameters["QRCodes"]);
    }

    [Fact]
    public async Task Printing_refuses_a_missing_document_and_a_missing_report()
    {
        var gt = await SaveGT();

        // ThrowsAsync needs the exact Exception type; a new random Guid matches no document.
        var noDocument = await Assert.ThrowsAsync<Exception>(() => _printing.PrintLabels(Guid.NewGuid(), "Impressora 1", Report));
        var noReport = await Assert.ThrowsAsync<Exception>(() => _printing.PrintDocument(gt.Id!.Value, "Impressora 1", "nenhum.frx"));

        Assert.Equal(("Documento não encontrado", "Relatório nenhum.frx não encontrado"), (noDocument.Message, noReport.Message));
        // Neither failure wrote a job, so the folder was never created.
        Assert.False(Directory.Exists(_printJobs));
    }

    [Fact]
    public async Task Reprint_lists_the_documents_of_the_last_selected_warehouse_only()
    {
        // Every call on this IDocumentService goes to PendingLoads.Invoke and returns a task that
        // stays pending until the test completes it.
        var loads = DispatchProxy.Create<IDocumentService, PendingLoads>();
        // The view model resolves its services through ServiceLocator, so replacing it lets it get
        // these fakes and the real printing service.
        ServiceLocator.Initialize(new ServiceCollection().AddSingleton(loads).AddSingleton(_printing)
            .AddSingleton(DispatchProxy.Create<IMessageDialogManager, PendingLoads>()).BuildServiceProvider());
        Location barn = new() { Id = Barn }, stock = new() { Id = Stock };
        // Creating the view model with barn selected starts the first load; changing the warehouse
        // then starts a second load before the first one finishes.
        var reprint = new ReprintLabelsViewModel(new DocumentType { Id = GT }, "printer", Report, [barn, stock], barn);
        var firstLoad = reprint.RefreshDocumentsCommand.ExecutionTask!;
        reprint.SelectedWarehouse = stock;

        var pending = ((PendingLoads)(object)loads).Loads;
        // The stock load finishes first and the barn load last, so expecting only B shows that the
        // later-finishing result of the earlier selection is discarded.
        pending[1].SetResult([new Document { Barcode = "B" }]);
        pending[0].SetResult([new Document { Barcode = "A" }]);
        await Task.WhenAll(firstLoad, reprint.RefreshDocumentsCommand.ExecutionTask!);

        Assert.Equal(["B"], reprint.Documents.Select(d => d.Barcode));
    }

    /// <summary>
    /// Answers each document load of the reprint dialog with a task that the test completes
    /// </summary>
    public class PendingLoads : DispatchProxy
    {
        /// <summary>
        /// Holds one entry per call, in call order, so index 0 is the barn load and index 1 the
        /// stock load.
        /// </summary>
        public List<TaskCompletionSource<List<Document>>> Loads { get; } = [];

        /// <summary>
        /// Ignores the method and its arguments and always answers with a Task of a document list,
        /// so it only fits methods whose return type accepts that task.
        /// </summary>
        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            var load = new TaskCompletionSource<List<Document>>();
            Loads.Add(load);
            return load.Task;
        }
    }
}
