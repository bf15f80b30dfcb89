/*
 * Product repository that looks up products by their own reference, by supplier reference and by
 * supplier GTIN. It also provides a list filtered by type and a counted, paginated, searchable
 * listing. The supplier-based lookups go through the ProductSuppliers link rows to find product
 * ids, then fetch the matching product. ProductFilter narrows only by product type, and the count
 * and page methods apply it before search.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBProductRepository : DBBaseEntityRepository<Product>, IProductRepository
    {
        protected sealed override Expression<Func<Product, object>>[] SearchFields { get; init; }

        public DBProductRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Reference, c => c.Name, c => c.GTIN];
            DefaultOrder = [new OrderCriterion<Product>(c => c.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Static because it uses no instance state; a null filter or a null ProductTypeId returns
        /// the query unchanged.
        /// </summary>
        private static IQueryable<Product> ApplyFilters(IQueryable<Product> query, ProductFilter? filter)
        {
            if (filter?.ProductTypeId != null)
                query = query.Where(p => p.ProductTypeId == filter.ProductTypeId);
            return query;
        }

        public async Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null)
        {
            return await Query(includes).FirstOrDefaultAsync(p => p.Reference == reference);
        }

        public async Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null)
        {
            // productIds is left as an IQueryable, so the link-table lookup becomes a subquery
            // inside the product query. If several products share this supplier reference, only
            // one of them is returned.
            var productIds = _dbContext.ProductSuppliers.Where(s => s.SupplierId == supplierId && s.SupplierReference == reference).Select(s => s.ProductId);
            return await Query(includes).FirstOrDefaultAsync(p => productIds.Contains(p.Id));
        }

        public async Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null)
        {
            // Uses the same subquery pattern, keyed on the GTIN held on the ProductSuppliers row
            // rather than on Product.GTIN.
            var productIds = _dbContext.ProductSuppliers.Where(s => s.SupplierId == supplierId && s.GTIN == gtin).Select(s => s.ProductId);
            return await Query(includes).FirstOrDefaultAsync(p => productIds.Contains(p.Id));
        }

        public async Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null)
        {
            return await ApplyOrder(Query(includes).Where(p => p.ProductTypeId == productTypeId), null).ToListAsync();
        }

        public async Task<int> GetCountAsync(string? search, ProductFilter? filter)
        {
            // Starts from _dbSet rather than Query, so no includes are involved; the filter is
            // applied before the search.
            return await ApplySearch(ApplyFilters(_dbSet, filter), search).CountAsync();
        }

        public async Task<List<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search, ProductFilter? filter, string[]? includes = null)
        {
            return await PageAsync(ApplyFilters(Query(includes), filter), pageNumber, pageSize, search);
        }
    }
}
