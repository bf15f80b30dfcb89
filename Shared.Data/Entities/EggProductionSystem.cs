/*
 * Egg production system entity with an integer code and a name.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class EggProductionSystem : BaseDBEntity
{
    public int Code { get; set; }
    public string? Name { get; set; }
}
