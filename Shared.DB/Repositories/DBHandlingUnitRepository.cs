/*
 * Queries handling units by combining an optional filter with optional navigation includes. The
 * filter can narrow by series id, by exact label code and by partial label code. The queries
 * return either every matching row or only rows updated after a given time, and both list reads
 * are untracked. GetLastCounterAsync finds the highest counter recorded for a series code,
 * location code and calendar day, returning zero when no unit matches.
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
    public class DBHandlingUnitRepository : DBBaseEntityRepository<HandlingUnit>, IHandlingUnitRepository
    {
        protected sealed override Expression<Func<HandlingUnit, object>>[] SearchFields { get; init; }

        public DBHandlingUnitRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            // An empty array leaves this entity with no search expressions.
            SearchFields = [];
        }

        /// <summary>
        /// Apply filter to query: SeriesId and LabelCode
        /// </summary>
        private IQueryable<HandlingUnit> ApplyFilters(IQueryable<HandlingUnit> query, HandlingUnitFilter filter)
        {
            // A null filter leaves the query unchanged.
            if (filter == null)
            {
                return query;
            }

            // Filter: SeriesId
            if (filter.SeriesId.HasValue)
            {
                // SeriesId is only compared after HasValue is confirmed, so a missing series never
                // turns into a null comparison.
                query = query.Where(p => p.SeriesId == filter.SeriesId);
            }

            // Filter: LabelCode - exact match
            if (!string.IsNullOrWhiteSpace(filter.LabelCode))
            {
                query = query.Where(p => p.LabelCode == filter.LabelCode);
            }

            // Filter: LabelCodeSearch - partial match
            if (!string.IsNullOrWhiteSpace(filter.LabelCodeSearch))
            {
                // Both label conditions can be set at once and then combine with AND: the label
                // must equal LabelCode and also contain LabelCodeSearch. Blank or whitespace-only
                // values are ignored.
                query = query.Where(p => p.LabelCode.Contains(filter.LabelCodeSearch));
            }

            return query;
        }

        public async Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter filter = null, string[] includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            // Apply filters if provided
            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }
            return await query.ToListAsync();
        }

        public async Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter filter = null, string[] includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();
            // The comparison is strictly greater, so a row stamped exactly at dateTime is not
            // returned. Passing the last timestamp already seen does not repeat that row.
            query = query.Where(entity => entity.UpdatedAt > dateTime);

            // Apply filters if provided
            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            return await query.ToListAsync();
        }

        /// <summary>
        /// Get the last (maximum) counter for a given series, location, and date combination
        /// </summary>
        public async Task<int> GetLastCounterAsync(Series series, Location location, DateTime date)
        {
            // Units are matched by series and location codes, not ids. Date.Date drops the time on
            // both sides, so a date of 14:30 matches units stamped at any hour of that day.
            var result = await _dbSet
                .Where(d => d.SeriesCode == series.Code && d.LocationCode == location.Code && d.Date.Date == date.Date)
                .MaxAsync(d => (int?)d.Counter);

            // Counters 3 and 7 on that day give 7, and no matching unit gives 0.
            return result ?? 0;
        }
    }
}
