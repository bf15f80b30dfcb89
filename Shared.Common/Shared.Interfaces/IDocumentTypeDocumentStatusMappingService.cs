/*
 * Gives read-only access to DocumentTypeDocumentStatusMapping records: by id (nullable result),
 * all of them, by document type id, or those updated since a DateTime. Only GetUpdatedSinceAsync
 * takes no includes array.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IDocumentTypeDocumentStatusMappingService
{
    Task<DocumentTypeDocumentStatusMapping?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<DocumentTypeDocumentStatusMapping>> GetAllAsync(string[]? includes = null);
    Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null);
    Task<List<DocumentTypeDocumentStatusMapping>> GetUpdatedSinceAsync(DateTime dateTime);
}
