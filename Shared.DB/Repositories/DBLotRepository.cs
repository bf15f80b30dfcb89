/*
 * Lot repository that combines an optional LotFilter with the base query. ApplyFilters narrows by
 * series, product and code, each only when set. Both list methods route through it, and the second
 * also keeps only lots changed after a given time.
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
    public class DBLotRepository : DBBaseEntityRepository<Lot>, ILotRepository
    {
        protected sealed override Expression<Func<Lot, object>>[] SearchFields { get; init; }

        public DBLotRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code];
            DefaultOrder = [new OrderCriterion<Lot>(c => c.Code, SortDirection.Ascending)];
        }

        /// <summary>
        /// Apply filter to query: SeriesId, ProductId and Code
        /// </summary>
        private IQueryable<Lot> ApplyFilters(IQueryable<Lot> query, LotFilter? filter)
        {
            // A null filter skips every condition because filter?.X evaluates to null. Set fields
            // combine with AND; for example, setting both SeriesId and ProductId returns only lots
            // that match both.
            if (filter?.SeriesId != null)
                query = query.Where(p => p.SeriesId == filter.SeriesId);
            if (filter?.ProductId != null)
                query = query.Where(p => p.ProductId == filter.ProductId);
            // Null, empty and whitespace-only codes are treated as absent, so a Code of spaces
            // adds no condition.
            if (!string.IsNullOrWhiteSpace(filter?.Code))
                query = query.Where(p => p.Code == filter.Code);
            return query;
        }

        public async Task<List<Lot>> GetAllAsync(LotFilter? filter = null, string[]? includes = null)
        {
            // No ordering is applied, so rows come back in whatever order the database returns.
            return await ApplyFilters(Query(includes), filter).ToListAsync();
        }

        public async Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null)
        {
            // The comparison is strictly greater-than: a lot whose UpdatedAt equals dateTime
            // exactly is excluded. Passing the last seen timestamp therefore does not return that
            // lot again.
            return await ApplyFilters(Query(includes), filter).Where(entity => entity.UpdatedAt > dateTime).ToListAsync();
        }
    }
}
