/*
 * Holds a series' code, name and an active flag.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Series : BaseDBEntity
{
    public bool Active { get; set; }
    public string? Code { get; set; }
    public string? Name { get; set; }
}
