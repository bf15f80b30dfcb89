namespace Shared.Common.Network;

/// <summary>
/// One piece of an application update streamed by the server.
/// </summary>
public class FileChunkResponse
{
    public string FilePath { get; set; } = string.Empty;
    /// <summary>
    /// Data defaults to an empty array, never null, for chunks built without bytes.
    /// </summary>
    public byte[] Data { get; set; } = [];
    public bool IsLastChunk { get; set; }
    public bool Delete { get; set; }
}
