/*
 * Driver repository that only configures the base class: drivers are searched and sorted by name,
 * and there are no extra query methods.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDriverRepository : DBBaseEntityRepository<Driver>, IDriverRepository
    {
        protected sealed override Expression<Func<Driver, object>>[] SearchFields { get; init; }

        public DBDriverRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name];
            DefaultOrder = [new OrderCriterion<Driver>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
