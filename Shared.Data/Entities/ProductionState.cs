/*
 * Holds a production state's code, name and a color kept as text.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ProductionState : BaseDBEntity
{
    public string? Code { get; set; }
    public string? Color { get; set; }
    public string? Name { get; set; }
}
