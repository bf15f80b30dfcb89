/*
 * Cuts a serialized text into QR code parts of at most a fixed length, numbered from 1 and built
 * lazily as the caller enumerates them.
 */
namespace Shared.QR;

/// <summary>
/// Documents serialized to one text, to be cut into QR code parts.
/// </summary>
public class SerializedDocuments
{
    private readonly string _text;
    private readonly int _maxPartLength;

    public SerializedDocuments(string text, int maxPartLength)
    {
        _text = text;
        _maxPartLength = maxPartLength;
    }

    public IEnumerable<QRCodePart> GetParts()
    {
        // Ceiling division kept at least 1: 250 characters with a maximum of 100 give parts of
        // 100, 100 and 50, and an empty text gives one empty part.
        var count = Math.Max(1, (_text.Length + _maxPartLength - 1) / _maxPartLength);
        for (var i = 0; i < count; i++)
        {
            var start = i * _maxPartLength;
            yield return new QRCodePart
            {
                Index = i + 1,
                Count = count,
                Data = _text.Substring(start, Math.Min(_maxPartLength, _text.Length - start))
            };
        }
    }
}
