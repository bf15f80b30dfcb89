/*
 * Declares the product contract: lookups by id, by reference, and by supplier with a reference or
 * a GTIN; lists of all products or of one product type; filtered paging; positional navigation;
 * and single and batch writes.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces
{
    public interface IProductService
    {
        Task<Product?> FindByIdAsync(Guid id, string[]? includes = null);
        Task<List<Product>> GetUpdatedSinceAsync(DateTime dateTime);
        /// <summary>
        /// FindByReferenceAsync matches on a reference alone, while the two supplier lookups also
        /// require a supplierId; all three return nullable results.
        /// </summary>
        Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null);
        Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null);
        Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null);
        Task<List<Product>> GetAllAsync(string[]? includes = null);
        Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null);
        /// <summary>
        /// GetPaginatedAsync takes a ProductFilter between search and includeProperties, so
        /// positional calls must keep that order.
        /// </summary>
        Task<PaginatedResult<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, ProductFilter? filter = null, string[]? includeProperties = null);
        Task<Product?> GetFirstAsync(List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null);
        Task<Product?> GetLastAsync(List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null);
        Task<Product?> GetNextAsync(Guid currentId, List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null);
        Task<Product?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null);
        Task<Product> AddAsync(Product product);
        Task<Product> UpdateAsync(Product product);
        Task<Product> SaveAsync(Product product);
        /// <summary>
        /// SaveManyAsync returns an unnamed pair of ints, read by position as Item1 and Item2.
        /// </summary>
        Task<(int, int)> SaveManyAsync(List<Product> products);
        Task<bool> DeleteAsync(Product product);
    }
}
