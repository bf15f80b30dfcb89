/*
 * Lists document types, either all of them or those updated since a given DateTime.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IDocumentTypeService
{
    Task<List<DocumentType>> GetAllAsync(string[]? includes = null);
    Task<List<DocumentType>> GetUpdatedSinceAsync(DateTime dateTime);
}
