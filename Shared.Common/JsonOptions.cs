using System.Text.Json;
using System.Text.Json.Serialization;

namespace Shared.Common;

/// <summary>
/// JSON settings that carry the entities between the API server and its clients.
/// </summary>
public static class JsonOptions
{
    /// <summary>
    /// Sets on <paramref name="options"/> what the entities need: graphs that point back at their parents
    /// (Document -> DocumentLines -> Document) lose the back pointer instead of failing, and tuple results
    /// such as (int, int) keep their values (ValueTuple holds them in fields).
    /// </summary>
    public static JsonSerializerOptions Configure(JsonSerializerOptions options)
    {
        // A reference that would close a cycle is written as null instead of throwing.
        options.ReferenceHandler = ReferenceHandler.IgnoreCycles;
        // This applies to public fields of every type, not only tuples.
        options.IncludeFields = true;
        // Returns the same instance it changed, so it can wrap a new JsonSerializerOptions inline.
        return options;
    }
}
