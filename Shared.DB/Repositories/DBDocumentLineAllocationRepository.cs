/*
 * Returns the allocations that belong to one document line, on top of the shared base repository.
 * The rows come back untracked, with any navigation paths the caller asks to load.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentLineAllocationRepository : DBBaseEntityRepository<DocumentLineAllocation>, IDocumentLineAllocationRepository
    {
        protected sealed override Expression<Func<DocumentLineAllocation, object>>[] SearchFields { get; init; }

        public DBDocumentLineAllocationRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            // An empty array leaves this entity with no search expressions.
            SearchFields = [];
        }

        public async Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(
            Guid documentLineId,
            string[] includes = null)
        {
            // The filter is applied before the includes, which is fine because Include only shapes
            // which navigations load and does not change which rows match.
            var query = _dbSet.AsNoTracking().Where(dl => dl.DocumentLineId == documentLineId);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    // Each include is a navigation path string, and EF throws when the query runs
                    // if the path does not exist on the entity.
                    query = query.Include(include);
                }
            }

            return await query.ToListAsync();
        }
    }
}
