/*
 * Product type repository that only configures the base class: code and name are the search
 * fields, and name gives the default ascending sort.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBProductTypeRepository : DBBaseEntityRepository<ProductType>, IProductTypeRepository
    {
        protected sealed override Expression<Func<ProductType, object>>[] SearchFields { get; init; }

        public DBProductTypeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<ProductType>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
