/*
 * Declares a product category with no members beyond its base.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ProductCategory : BaseDBEntity
{

}
