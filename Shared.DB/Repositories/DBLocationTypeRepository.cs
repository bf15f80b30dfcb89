/*
 * Location type repository that only configures the base class: code and name are searchable, and
 * name is the default ascending sort.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBLocationTypeRepository : DBBaseEntityRepository<LocationType>, ILocationTypeRepository
    {
        protected sealed override Expression<Func<LocationType, object>>[] SearchFields { get; init; }

        public DBLocationTypeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<LocationType>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
