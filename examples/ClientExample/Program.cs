// Runs a few client services against the API server: dotnet run --project examples/ClientExample -- <ApiHost> <ApiPort>
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Events;

// Connects one ApiClient to the host and port given as arguments, then runs services that share
// that client and one EntityEventStore in awaited sequence: lists locations with stock in a
// building, adds, updates and deletes an employee, and saves a document before printing a page of
// documents of the same type and series. A missing argument throws IndexOutOfRangeException, a
// non-numeric port throws FormatException, and `await using` disposes the client asynchronously
// when the program ends.
await using var client = new ApiClient(new Settings(args[0], int.Parse(args[1])));
await client.ConnectAsync();
var events = new EntityEventStore();

var centro1 = Guid.Parse("36B28DEF-B4D0-4BAA-BB81-FA06AA11F446");
// Including "Parent" lets the loop print the parent's name; if Parent is still null, `?.` prints
// it as empty.
foreach (var location in await new LocationService(client, events).GetWithStockInBuildingAsync(centro1, ["Parent"]))
    Console.WriteLine($"Local com stock em {location.Parent?.Name}: {location.Code} {location.Name}");

var employees = new EmployeeService(client, events);
var employee = await employees.AddAsync(new Employee { Code = "EX1", Name = "Funcionário Exemplo", IsActive = true });
Console.WriteLine($"Funcionário criado: {employee.Code} {employee.Name} ({employee.Id})");
employee.Name = "Funcionário Exemplo Alterado";
employee = await employees.UpdateAsync(employee);
// The `!` only silences the null warning, so a null result from UpdateAsync throws
// NullReferenceException here.
Console.WriteLine($"Funcionário alterado: {employee!.Code} {employee.Name}");
Console.WriteLine($"Funcionário apagado: {await employees.DeleteAsync(employee)}");

Guid gr = Guid.Parse("705915e7-5ee3-485d-9efb-f2856df97ce8"), cr1 = Guid.Parse("90A0715F-5B29-471F-BB6F-243DA55EE9EE");
Guid solo = Guid.Parse("FB15F7B3-1D0D-4DA9-9991-DE9925AA0D56"), unit = Guid.Parse("671e777c-2576-4667-97ce-a6e16af0f923");
var documents = new DocumentService(client, events);
await documents.SaveGRAsync(new Document
{
    DocumentTypeId = gr, SeriesId = cr1, Date = DateTime.Today,
    OriginLocationId = Guid.Parse("9D169F89-1AF0-401C-ABEF-F540FFC81DB5"), DestinationLocationId = Guid.Parse("55202C59-4421-4C40-BAA5-92750AD29D05"),
    DocumentLines = [new() { LineNumber = 1, ProductId = solo, UOMId = unit, Quantity = 360 }]
});
// The "DocumentLines" include supplies the lines that the loop below sums and reads the unit
// abbreviation from.
var page = await documents.GetPaginatedOfTypeAndSeriesAsync(gr, cr1, 1, 10, includes: ["DocumentLines"]);
Console.WriteLine($"Documentos GR da série CR1: {page.TotalItems}");
foreach (var document in page.Items)
    Console.WriteLine($"  {document.Barcode} {document.Date:d} {document.OriginLocationName} -> {document.DestinationLocationName}, {document.DocumentLines.Sum(l => l.Quantity)} {document.DocumentLines.FirstOrDefault()?.UOMAbbreviation}");

/// <summary>
/// The positional properties ApiHost and ApiPort make this record an IClientSettings.
/// </summary>
record Settings(string ApiHost, int ApiPort) : IClientSettings;
