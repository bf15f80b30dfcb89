/*
 * Holds a lot's optional code and its links to a lot type, product and series, each kept as an
 * object and a nullable id.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Lot : BaseDBEntity
{
    public string? Code { get; set; }
    public LotType? LotType { get; set; }
    public Guid? LotTypeId { get; set; }
    public Product? Product { get; set; }
    public Guid? ProductId { get; set; }
    public Series? Series { get; set; }
    public Guid? SeriesId { get; set; }
}
