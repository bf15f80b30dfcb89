/*
 * Product service that adds lookups by reference, by supplier reference, by supplier GTIN and by
 * product type, plus a paging overload with a product filter. Each lookup passes its arguments to
 * the product repository unchanged. Paging reuses the base ToPageAsync clamping, with a count and
 * page query that both take the filter.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Common;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class ProductService : BaseDBEntityService<Product>, IProductService
    {
        private readonly IProductRepository _productRepository;

        public ProductService(
            AppDbContext dbContext,
            IProductRepository productRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, productRepository, entityEventStore)
        {
            _productRepository = productRepository;
        }

        public async Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null)
        {
            return await _productRepository.FindByReferenceAsync(reference, includes);
        }

        public async Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null)
        {
            return await _productRepository.FindBySupplierReferenceAsync(supplierId, reference, includes);
        }

        public async Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null)
        {
            return await _productRepository.FindBySupplierGTINAsync(supplierId, gtin, includes);
        }

        public async Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null)
        {
            return await _productRepository.GetOfTypeAsync(productTypeId, includes);
        }

        /// <summary>
        /// Count and page query both get the same search and filter, so the totals agree with the
        /// filtered rows. Example: 12 matching products at page size 5 make 3 pages, and a request
        /// for page 10 returns page 3. A call with just page number and size on a ProductService
        /// binds here and not to the base overload.
        /// </summary>
        public async Task<PaginatedResult<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, ProductFilter? filter = null, string[]? includeProperties = null)
        {
            var totalItems = await _productRepository.GetCountAsync(search, filter);
            return await ToPageAsync(totalItems, pageNumber, pageSize,
                page => _productRepository.GetPaginatedAsync(page, pageSize, search, filter, includeProperties));
        }
    }
}
