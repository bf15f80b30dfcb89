/*
 * Egg size repository with base-class configuration only: it is searchable by code or name, listed
 * by name ascending, and adds no queries.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEggSizeRepository : DBBaseEntityRepository<EggSize>, IEggSizeRepository
    {
        protected sealed override Expression<Func<EggSize, object>>[] SearchFields { get; init; }

        public DBEggSizeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<EggSize>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
