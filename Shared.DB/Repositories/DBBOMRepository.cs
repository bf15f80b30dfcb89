/*
 * Entity Framework repository of BOM records, searched and ordered by name, with a lookup of the
 * BOMs of one product.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBBOMRepository : DBBaseEntityRepository<BOM>, IBOMRepository
    {
        protected sealed override Expression<Func<BOM, object>>[] SearchFields { get; init; }

        public DBBOMRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name];
            // Rows are ordered by name, and the base class adds the id as a tie-breaker, so the
            // page order is deterministic.
            DefaultOrder = [new OrderCriterion<BOM>(c => c.Name, SortDirection.Ascending)];
        }

        public async Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = null)
        {
            return await Query(includes).Where(c => c.ProductId == productId).ToListAsync();
        }
    }
}
