/*
 * Reads bill-of-materials lines through the shared base repository and adds one lookup that
 * returns every line of a given BOM as untracked entities, with optional navigation includes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBBOMLineRepository : DBBaseEntityRepository<BOMLine>, IBOMLineRepository
    {
        protected sealed override Expression<Func<BOMLine, object>>[] SearchFields { get; init; }

        public DBBOMLineRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            // Id is the only search expression registered for this entity.
            SearchFields = [c => c.Id];
        }

        public async Task<List<BOMLine>> GetByBOMIdAsync(Guid bomId, string[] includes = null)
        {
            // Without tracking, the returned lines are detached, so the context does not save
            // edits made to them unless they are reattached.
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            return await query
                .Where(d => d.BOMId == bomId)
                .ToListAsync();
        }
    }
}
