/*
 * Data access for links between products and handling unit types, listable with an optional
 * filter.
 */
using Shared.Data.Filters;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductHandlingUnitTypeMappingRepository : IBaseEntityRepository<ProductHandlingUnitTypeMapping>
{
    Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null);
}
