using Shared.Data.Entities;

namespace Shared.Client.Wpf.Models;

/// <summary>
/// A way to count a product on entry: a handling unit type holding Quantity of UOM, or (HandlingUnitType null) the UOM itself.
/// </summary>
public class HandlingUnitTypeOption
{
    public HandlingUnitType? HandlingUnitType { get; set; }
    /// <summary>
    /// UOM has no default and stays null until set.
    /// </summary>
    public UOM UOM { get; set; }
    public string Name { get; set; } = string.Empty;
    public double Quantity { get; set; }
}
