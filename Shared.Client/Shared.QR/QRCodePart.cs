namespace Shared.QR;

/// <summary>
/// One QR code's share of a serialized text: its place (Index, from 1) among Count parts and its piece of the text.
/// </summary>
public class QRCodePart
{
    public int Index { get; set; }
    public int Count { get; set; }
    public string Data { get; set; } = string.Empty;

    /// <summary>
    /// What the QR code holds: "Index/Count:Data".
    /// </summary>
    public string Text => $"{Index}/{Count}:{Data}";

    /// <summary>
    /// Reads back the <see cref="Text"/> of a scanned QR code.
    /// </summary>
    public static QRCodePart Parse(string text)
    {
        // Only the first ':' ends the prefix. Data keeps everything after it, including later ':'
        // characters.
        var separator = text.IndexOf(':');
        // Base64 data may hold '/', but in a well-formed text the first '/' sits in the prefix.
        // For example, "2/5:ab/c" gives Index 2, Count 5 and Data "ab/c".
        var slash = text.IndexOf('/');
        // Index and Count are not range-checked here; DeserializeDocuments checks them against
        // each other.
        if (separator < 0 || slash < 0 || slash > separator
            || !int.TryParse(text.AsSpan(0, slash), out var index)
            || !int.TryParse(text.AsSpan(slash + 1, separator - slash - 1), out var count))
        {
            throw new FormatException("Código QR inválido");
        }
        return new QRCodePart { Index = index, Count = count, Data = text[(separator + 1)..] };
    }
}
