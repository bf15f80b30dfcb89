/*
 * Mapping entity that, as shown, holds only a document type id.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class DocumentTypeDocumentStatusMapping : BaseDBEntity
{
    public Guid? DocumentTypeId { get; set; }
}
