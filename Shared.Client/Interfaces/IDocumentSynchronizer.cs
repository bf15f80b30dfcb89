namespace Shared.Client.Interfaces;

public interface IDocumentSynchronizer
{
    /// <summary>
    /// Sends the document and its related documents to the server; false when it could not.
    /// </summary>
    Task<bool> TrySyncDocument(Guid documentId);
}
