/*
 * Unit of measure category repository that only configures the base class: Name is the single
 * search field and the ascending default order.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBUOMCategoryRepository : DBBaseEntityRepository<UOMCategory>, IUOMCategoryRepository
    {
        protected sealed override Expression<Func<UOMCategory, object>>[] SearchFields { get; init; }

        public DBUOMCategoryRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name];
            DefaultOrder = [new OrderCriterion<UOMCategory>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
