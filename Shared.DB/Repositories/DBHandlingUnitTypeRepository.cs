/*
 * Handling unit type repository that only supplies search fields (code and name) and a
 * name-ascending default order to the shared base repository.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBHandlingUnitTypeRepository : DBBaseEntityRepository<HandlingUnitType>, IHandlingUnitTypeRepository
    {
        protected sealed override Expression<Func<HandlingUnitType, object>>[] SearchFields { get; init; }

        public DBHandlingUnitTypeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<HandlingUnitType>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
