/*
 * Bill of materials line: the ids of its BOM, product and unit, plus a quantity.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class BOMLine : BaseDBEntity
{
    public Guid? BOMId { get; set; }
    public Guid? ProductId { get; set; }
    public double ProductQuantity { get; set; }
    public Guid? UOMId { get; set; }
}
