/*
 * Location type entity with a code, a name and flags for stock, root, system and egg-producing
 * types.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class LocationType : BaseDBEntity
{
    public string? Code { get; set; }
    public bool HasStock { get; set; }
    public bool IsRoot { get; set; }
    public bool IsSystem { get; set; }
    public string? Name { get; set; }
    public bool ProducesEggs { get; set; }
}
