using Shared.Data.Entities;

namespace Shared.Client.Wpf.Models;

/// <summary>
/// A product the grader produces in some of its zones, with what one unit of it consumes.
/// </summary>
public class ProductionProductModel
{
    public Product Product { get; set; }
    /// <summary>
    /// Zone names. AddProduct compares them as sets to group supply rows.
    /// </summary>
    public List<string> Zones { get; set; } = [];
    public ProductionBOMModel BOM { get; set; } = new();
}

/// <summary>
/// The lines of the product's BOM, each with its component product (and that product's type).
/// </summary>
public class ProductionBOMModel
{
    public List<ProductionBOMLineModel> Lines { get; set; } = [];
}

public class ProductionBOMLineModel
{
    /// <summary>
    /// AddProduct reads Product.ProductType.Code, so the type must be loaded with the component.
    /// </summary>
    public Product Product { get; set; }
    /// <summary>
    /// Added once to the component's replenishment each time the product is added.
    /// </summary>
    public double ProductQuantity { get; set; }
}
