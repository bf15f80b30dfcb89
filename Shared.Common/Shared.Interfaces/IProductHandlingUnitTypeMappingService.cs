/*
 * Declares lookup, filtered list, change-since, paging and single-record add, update and delete
 * for product handling unit type mappings; there is no SaveAsync or positional navigation here.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces
{
    public interface IProductHandlingUnitTypeMappingService
    {
        Task<ProductHandlingUnitTypeMapping?> FindByIdAsync(Guid id, string[]? includes = null);
        Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null);
        Task<List<ProductHandlingUnitTypeMapping>> GetUpdatedSinceAsync(DateTime dateTime);
        /// <summary>
        /// Paging takes include names through a parameter called includeProperties, so callers
        /// using named arguments must use that name here, while GetAllAsync and FindByIdAsync use
        /// includes.
        /// </summary>
        Task<PaginatedResult<ProductHandlingUnitTypeMapping>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
        Task<bool> DeleteAsync(ProductHandlingUnitTypeMapping entity);
        Task<ProductHandlingUnitTypeMapping> AddAsync(ProductHandlingUnitTypeMapping entity);
        Task<ProductHandlingUnitTypeMapping> UpdateAsync(ProductHandlingUnitTypeMapping entity);
    }
}
