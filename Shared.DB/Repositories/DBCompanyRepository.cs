/*
 * Configures the shared base repository for companies: Name and VatNumber are the declared search
 * fields and Name gives the ascending default order. No other query methods are added.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBCompanyRepository : DBBaseEntityRepository<Company>, ICompanyRepository
    {
        protected sealed override Expression<Func<Company, object>>[] SearchFields { get; init; }

        public DBCompanyRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name, c => c.VatNumber];
            DefaultOrder = [new OrderCriterion<Company>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
