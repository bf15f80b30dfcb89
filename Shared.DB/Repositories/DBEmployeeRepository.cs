/*
 * Gives access to employees, registering code and name as search expressions and name ascending as
 * the default order. It adds a single-row lookup by code that returns an untracked entity with
 * optional includes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEmployeeRepository : DBBaseEntityRepository<Employee>, IEmployeeRepository
    {
        protected sealed override Expression<Func<Employee, object>>[] SearchFields { get; init; }

        public DBEmployeeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<Employee>(c => c.Name, SortDirection.Ascending)];
        }

        public async Task<Employee> FindByCodeAsync(string code, string[] includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();
            // The equality is translated to SQL, so whether case matters follows the database
            // collation.
            query = query.Where(entity => entity.Code == code);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // When several employees share the code, one is returned with no ordering applied.
            // When none match, the result is null.
            return await query.FirstOrDefaultAsync();
        }
    }
}
