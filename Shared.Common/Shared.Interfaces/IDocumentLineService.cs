/*
 * Lists document lines, either all or those for one document id, and adds or updates single lines.
 * Each write resolves to a DocumentLine.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IDocumentLineService
{
    Task<List<DocumentLine>> GetAllAsync(string[]? includes = null);

    Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null);

    Task<DocumentLine> AddAsync(DocumentLine documentLine);
    Task<DocumentLine> UpdateAsync(DocumentLine documentLine);
}
