/*
 * Production state repository that only configures the shared base: it is searchable by code or
 * name and ordered by name ascending by default.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBProductionStateRepository : DBBaseEntityRepository<ProductionState>, IProductionStateRepository
    {
        protected sealed override Expression<Func<ProductionState, object>>[] SearchFields { get; init; }

        public DBProductionStateRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<ProductionState>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
