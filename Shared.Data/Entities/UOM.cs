/*
 * Holds a unit's name, abbreviation, category id and Factor; UOMSeed gives its reference unit
 * Factor 1 and the others larger multiples.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class UOM : BaseDBEntity
{
    public string? Abbreviation { get; set; }
    public Guid? CategoryId { get; set; }
    public double Factor { get; set; }
    public bool IsReferenceUnit { get; set; }
    public string? Name { get; set; }
}
