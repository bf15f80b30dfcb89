/*
 * Series repository that searches code and name, orders by code by default, and looks up a single
 * series by exact code.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBSeriesRepository : DBBaseEntityRepository<Series>, ISeriesRepository
    {
        protected sealed override Expression<Func<Series, object>>[] SearchFields { get; init; }

        public DBSeriesRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<Series>(c => c.Code, SortDirection.Ascending)];
        }

        public async Task<Series?> FindByCodeAsync(string code, string[]? includes = null)
        {
            // Returns null when no series has the code. No order is applied, so with duplicate
            // codes, the match returned is not determined here.
            return await Query(includes).FirstOrDefaultAsync(c => c.Code == code);
        }
    }
}
