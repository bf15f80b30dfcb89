/*
 * Bill of materials entity: a name and ids of its product and activity status.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class BOM : BaseDBEntity
{
    public Guid? ActivityStatusId { get; set; }
    public string? Name { get; set; }
    public Guid? ProductId { get; set; }
}
