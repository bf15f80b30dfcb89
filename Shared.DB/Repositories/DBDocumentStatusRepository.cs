/*
 * Document status repository that searches code and name, orders by name by default, and adds a
 * lookup by exact code.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentStatusRepository : DBBaseEntityRepository<DocumentStatus>, IDocumentStatusRepository
    {
        protected sealed override Expression<Func<DocumentStatus, object>>[] SearchFields { get; init; }

        public DBDocumentStatusRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<DocumentStatus>(c => c.Name, SortDirection.Ascending)];
        }

        public async Task<DocumentStatus?> FindByCodeAsync(string code, string[]? includes = null)
        {
            // Returns null when no status has this code. The equality is translated into the
            // query, so case handling follows the database collation.
            return await Query(includes).FirstOrDefaultAsync(c => c.Code == code);
        }
    }
}
