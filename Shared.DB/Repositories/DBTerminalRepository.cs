/*
 * Terminal repository that searches code and name, sorts by code by default, and looks up one
 * terminal by exact code through Query with optional includes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBTerminalRepository : DBBaseEntityRepository<Terminal>, ITerminalRepository
    {
        protected sealed override Expression<Func<Terminal, object>>[] SearchFields { get; init; }

        public DBTerminalRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<Terminal>(c => c.Code, SortDirection.Ascending)];
        }

        public async Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null)
        {
            // FirstOrDefaultAsync yields null for an unknown code, so callers must handle the
            // not-found case.
            return await Query(includes).FirstOrDefaultAsync(c => c.Code == code);
        }
    }
}
