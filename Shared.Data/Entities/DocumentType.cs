/*
 * Document type entity: a code and a description.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class DocumentType : BaseDBEntity
{
    public string? Code { get; set; }
    public string? Description { get; set; }
}
