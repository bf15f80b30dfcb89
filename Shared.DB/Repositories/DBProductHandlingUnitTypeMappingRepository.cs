/*
 * Repository for product-to-handling-unit-type mappings that offers one filtered list. Mappings
 * can be narrowed by product, by handling unit type, or by both together, and no search fields are
 * declared.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBProductHandlingUnitTypeMappingRepository : DBBaseEntityRepository<ProductHandlingUnitTypeMapping>, IProductHandlingUnitTypeMappingRepository
    {
        protected sealed override Expression<Func<ProductHandlingUnitTypeMapping, object>>[] SearchFields { get; init; }

        public DBProductHandlingUnitTypeMappingRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            // The array is empty and no DefaultOrder is assigned in this constructor, so nothing
            // here declares columns to search or sort on.
            SearchFields = [];
        }

        public async Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null)
        {
            var query = Query(includes);
            if (filter?.ProductId != null)
                query = query.Where(p => p.ProductId == filter.ProductId);
            if (filter?.HandlingUnitTypeId != null)
                query = query.Where(p => p.HandlingUnitTypeId == filter.HandlingUnitTypeId);
            // Results are not ordered; with a null filter, every mapping is returned.
            return await query.ToListAsync();
        }
    }
}
