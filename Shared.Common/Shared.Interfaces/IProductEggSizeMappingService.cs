/*
 * Declares reads and single-record writes for product egg size mappings, including a filtered full
 * list and a lookup of every mapping for one product id.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces
{
    public interface IProductEggSizeMappingService
    {
        Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null);
        /// <summary>
        /// GetUpdatedSinceAsync takes only a timestamp, with no filter or includes, unlike
        /// GetAllAsync.
        /// </summary>
        Task<List<ProductEggSizeMapping>> GetUpdatedSinceAsync(DateTime dateTime);
        
        Task<ProductEggSizeMapping?> FindByIdAsync(Guid id, string[]? includes = null);
        Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = null);
        
        Task<ProductEggSizeMapping> AddAsync(ProductEggSizeMapping productEggSizeMapping);
        Task<ProductEggSizeMapping> UpdateAsync(ProductEggSizeMapping productEggSizeMapping);
        Task<bool> DeleteAsync(ProductEggSizeMapping productEggSizeMapping);
    }
}
