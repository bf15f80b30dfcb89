/*
 * Holds a lot type as an optional code and name.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class LotType : BaseDBEntity
{
    public string? Code { get; set; }
    public string? Name { get; set; }
}
