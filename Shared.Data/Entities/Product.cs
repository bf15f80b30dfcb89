/*
 * Holds a product's name, reference, GTIN and ExpirationDays, plus links by id to status, grade,
 * production system, type and UOM; the last three also carry navigation objects.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Product : BaseDBEntity
{
    public Guid? ActivityStatusId { get; set; }
    public Guid? EggGradeId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public int ExpirationDays { get; set; }
    public string? GTIN { get; set; }
    public string? Name { get; set; }
    public ProductType? ProductType { get; set; }
    public Guid? ProductTypeId { get; set; }
    public string? Reference { get; set; }
    public UOM? UOM { get; set; }
    public Guid? UOMId { get; set; }
}
