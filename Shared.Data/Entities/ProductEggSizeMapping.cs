/*
 * Links a product to an egg size through two nullable ids.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ProductEggSizeMapping : BaseDBEntity
{
    public Guid? EggSizeId { get; set; }
    public Guid? ProductId { get; set; }
}
