/*
 * Driver entity: a name and an active flag.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Driver : BaseDBEntity
{
    public bool Active { get; set; }
    public string? Name { get; set; }
}
