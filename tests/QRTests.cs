/*
 * Round-trips documents through DocumentQRService. SerializeDocuments splits them into QR parts,
 * each part is re-read from its text, and DeserializeDocuments rebuilds the documents. One test
 * shuffles the parts and adds a duplicate; the other drops a part and expects the missing-parts
 * error.
 */
using Shared.Data.Entities;
using Shared.QR;

namespace Tests;

public class QRTests
{
    // Documents whose lines point back at them, as EF loads them
    static List<Document> NewDocuments() => [.. Enumerable.Range(1, 20).Select(n =>
    {
        // The number is zero-padded to six digits, so n = 7 gives barcode GT.CR1000007.
        var document = new Document { Id = Guid.NewGuid(), Number = n, Barcode = $"GT.CR1{n:000000}", Date = new DateTime(2025, 3, 14) };
        // Each line points back at its document, forming the same reference cycle that EF
        // navigation properties create.
        document.DocumentLines = [.. Enumerable.Range(1, 3).Select(l => new DocumentLine
        {
            Id = Guid.NewGuid(), LineNumber = l, Quantity = 360 * l, Document = document, DocumentId = document.Id, ProductId = Guid.NewGuid()
        })];
        return document;
    })];

    [Fact]
    public void SerializeDocuments_parts_read_in_any_order_give_the_documents_back()
    {
        var documents = NewDocuments();
        var service = new DocumentQRService();

        // Twenty documents of three lines each give enough data to need more than one part, as
        // asserted below.
        var parts = service.SerializeDocuments(documents).GetParts().ToList();
        // Parts are parsed from their text as a scanner would read them, then shuffled, and the
        // first part is appended again, so reading must accept any order and a repeated part.
        var scanned = parts.Select(p => QRCodePart.Parse(p.Text)).OrderBy(_ => Random.Shared.Next()).Append(parts[0]);
        var read = service.DeserializeDocuments(scanned);

        Assert.True(parts.Count > 1);
        // Every part fits within MaxPartLength and carries the total part count, which tells the
        // reader how many parts to expect.
        Assert.All(parts, p => Assert.True(p.Data.Length <= DocumentQRService.MaxPartLength && p.Count == parts.Count));
        // The documents come back in their original order whatever the scan order, with lines
        // intact.
        Assert.Equal(documents.Select(d => (d.Id, d.Barcode)), read.Select(d => (d.Id, d.Barcode)));
        Assert.Equal(documents.SelectMany(d => d.DocumentLines).Select(l => (l.Id, l.Quantity, l.ProductId)),
            read.SelectMany(d => d.DocumentLines).Select(l => (l.Id, l.Quantity, l.ProductId)));
    }

    [Fact]
    public void DeserializeDocuments_refuses_missing_parts()
    {
        var parts = new DocumentQRService().SerializeDocuments(NewDocuments()).GetParts().ToList();

        // Skipping one part leaves parts.Count - 1; with 5 parts, for example, the message reads
        // "lidas 4 de 5".
        var error = Assert.Throws<Exception>(() => new DocumentQRService().DeserializeDocuments(parts.Skip(1)));

        Assert.Equal($"Faltam partes do código QR: lidas {parts.Count - 1} de {parts.Count}", error.Message);
    }
}
