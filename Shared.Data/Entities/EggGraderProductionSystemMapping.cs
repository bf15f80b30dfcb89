/*
 * Maps an egg grader to an egg production system. The grader is referenced both by its Guid id and
 * by a separate string id.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class EggGraderProductionSystemMapping : BaseDBEntity
{
    public Guid? EggGraderId { get; set; }
    public string? EggGraderStringId { get; set; }
    public Guid? EggProductionSystemId { get; set; }
}
