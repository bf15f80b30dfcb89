/*
 * Lot type repository that only configures the shared base: code and name are searchable, and name
 * gives the default ascending order.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBLotTypeRepository : DBBaseEntityRepository<LotType>, ILotTypeRepository
    {
        protected sealed override Expression<Func<LotType, object>>[] SearchFields { get; init; }

        public DBLotTypeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<LotType>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
