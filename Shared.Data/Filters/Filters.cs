/*
 * Declares the query filter classes for handling units, lots, products, the two product mappings,
 * inventory and stock history. Every property is nullable, so a newly made filter has each
 * criterion unset until a caller fills the ones it needs.
 */
namespace Shared.Data.Filters;

public class HandlingUnitFilter
{
    public Guid? SeriesId { get; set; }
    public string? LabelCode { get; set; }
    public string? LabelCodeSearch { get; set; }
}

public class LotFilter
{
    public Guid? SeriesId { get; set; }
    public Guid? ProductId { get; set; }
    public string? Code { get; set; }
}

public class ProductFilter
{
    public Guid? ProductTypeId { get; set; }
}

public class ProductEggSizeMappingFilter
{
    public Guid? ProductId { get; set; }
    public Guid? EggSizeId { get; set; }
}

public class ProductHandlingUnitTypeMappingFilter
{
    public Guid? ProductId { get; set; }
    public Guid? HandlingUnitTypeId { get; set; }
}

public class InventoryFilter
{
    public Guid? LocationId { get; set; }
    public Guid? ProductId { get; set; }
}

public class StockHistoryFilter
{
    public Guid? LocationId { get; set; }
    public DateTime? From { get; set; }
    public DateTime? To { get; set; }
}
