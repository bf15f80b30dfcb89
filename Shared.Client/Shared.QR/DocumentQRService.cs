using System.IO.Compression;
using System.Text.Json;
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.QR;

/// <summary>
/// Carries documents on paper: JSON, compressed, in Base64, cut into parts that fit one QR code each.
/// </summary>
public class DocumentQRService
{
    /// <summary>
    /// Characters of data in one QR code, well inside what a QR code holds and a scanner reads.
    /// </summary>
    public const int MaxPartLength = 1000;

    /// <summary>
    /// One options instance is shared by every call and set up by JsonOptions.Configure, so
    /// Document graphs with back pointers serialize.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = JsonOptions.Configure(new JsonSerializerOptions());

    public SerializedDocuments SerializeDocuments(List<Document> documents)
    {
        using var compressed = new MemoryStream();
        // The inner using closes the GZip stream before ToArray, which writes its final block.
        // Reading earlier would give truncated data. ToArray still works on the MemoryStream after
        // it is closed.
        using (var gzip = new GZipStream(compressed, CompressionLevel.SmallestSize))
        {
            JsonSerializer.Serialize(gzip, documents, _jsonOptions);
        }
        return new SerializedDocuments(Convert.ToBase64String(compressed.ToArray()), MaxPartLength);
    }

    /// <summary>
    /// The documents again from all their parts, read in any order (a part read twice counts once).
    /// </summary>
    public List<Document> DeserializeDocuments(IEnumerable<QRCodePart> parts)
    {
        // For a part scanned twice, the first copy by Index is kept.
        var ordered = parts.DistinctBy(p => p.Index).OrderBy(p => p.Index).ToList();
        // Count comes from the lowest-index part alone.
        var count = ordered.FirstOrDefault()?.Count ?? 0;
        // Indexes must be exactly 1..Count. With Count 3, parts 1 and 3 fail as 2 of 3, and a
        // stray part 4 also fails. No parts gives count 0 and throws.
        if (count == 0 || !ordered.Select(p => p.Index).SequenceEqual(Enumerable.Range(1, count)))
        {
            throw new Exception($"Faltam partes do código QR: lidas {ordered.Count} de {count}");
        }
        // The pieces, joined in index order, must form one whole Base64 string.
        var compressed = Convert.FromBase64String(string.Concat(ordered.Select(p => p.Data)));
        using var gzip = new GZipStream(new MemoryStream(compressed), CompressionMode.Decompress);
        // A JSON null yields an empty list rather than null.
        return JsonSerializer.Deserialize<List<Document>>(gzip, _jsonOptions) ?? [];
    }
}
