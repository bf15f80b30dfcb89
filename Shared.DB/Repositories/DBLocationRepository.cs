/*
 * Location repository that adds two lists selecting locations by a flag on their location type.
 * Each list builds a query of matching LocationType ids, keeps the locations whose TypeId is among
 * them, and orders the result through ApplyOrder with null criteria.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBLocationRepository : DBBaseEntityRepository<Location>, ILocationRepository
    {
        protected sealed override Expression<Func<Location, object>>[] SearchFields { get; init; }

        public DBLocationRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<Location>(c => c.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Locations whose type has stock
        /// </summary>
        public async Task<List<Location>> GetWithStockAsync(string[]? includes = null)
        {
            // typeIds stays an IQueryable, so EF Core translates Contains into a subquery and the
            // whole read runs as one SQL statement. The type ids are never loaded into memory
            // first.
            var typeIds = _dbContext.LocationTypes.Where(t => t.HasStock).Select(t => t.Id);
            return await ApplyOrder(Query(includes).Where(l => typeIds.Contains(l.TypeId)), null).ToListAsync();
        }

        /// <summary>
        /// Locations whose type produces eggs
        /// </summary>
        public async Task<List<Location>> GetWithEggProductionAsync(string[]? includes = null)
        {
            var typeIds = _dbContext.LocationTypes.Where(t => t.ProducesEggs).Select(t => t.Id);
            // Uses the same subquery shape as GetWithStockAsync, keyed on ProducesEggs. A location
            // whose type has both flags appears in both lists.
            return await ApplyOrder(Query(includes).Where(l => typeIds.Contains(l.TypeId)), null).ToListAsync();
        }
    }
}
