/*
 * Egg production system repository that only configures the base class. Search covers Name, while
 * default sorting uses Code.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEggProductionSystemRepository : DBBaseEntityRepository<EggProductionSystem>, IEggProductionSystemRepository
    {
        protected sealed override Expression<Func<EggProductionSystem, object>>[] SearchFields { get; init; }

        public DBEggProductionSystemRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name];
            // The sort key differs from the search key, so lists follow Code order even though
            // only Name is searchable.
            DefaultOrder = [new OrderCriterion<EggProductionSystem>(c => c.Code, SortDirection.Ascending)];
        }
    }
}
