/*
 * Links a product to a supplier, with the supplier's own reference and a GTIN.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ProductSupplier : BaseDBEntity
{
    public string? GTIN { get; set; }
    public Guid? ProductId { get; set; }
    public Guid? SupplierId { get; set; }
    public string? SupplierReference { get; set; }
}
