/*
 * Links a product to a handling unit type, with a double Quantity and a UOMId.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ProductHandlingUnitTypeMapping : BaseDBEntity
{
    public Guid? HandlingUnitTypeId { get; set; }
    public Guid? ProductId { get; set; }
    public double Quantity { get; set; }
    public Guid? UOMId { get; set; }
}
