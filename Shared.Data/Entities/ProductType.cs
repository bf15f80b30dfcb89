/*
 * Holds a product type's code, name and whether it is a component.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ProductType : BaseDBEntity
{
    public string? Code { get; set; }
    public bool IsComponent { get; set; }
    public string? Name { get; set; }
}
