/*
 * Product data access with lookups by own reference and by a supplier's reference or GTIN, lists
 * of one product type, and filtered counting and paging.
 */
using Shared.Data.Filters;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductRepository : IBaseEntityRepository<Product>
{
    Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null);
    Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null);
    Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null);
    Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null);
    /// <summary>
    /// Count and page take the same search and filter, so both can be called with one set of
    /// arguments.
    /// </summary>
    Task<int> GetCountAsync(string? search, ProductFilter? filter);
    Task<List<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search, ProductFilter? filter, string[]? includes = null);
}
