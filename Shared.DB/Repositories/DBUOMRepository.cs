/*
 * Unit of measure repository that only configures the base class: it is searchable by name or
 * abbreviation and listed by name ascending.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBUOMRepository : DBBaseEntityRepository<UOM>, IUOMRepository
    {
        protected sealed override Expression<Func<UOM, object>>[] SearchFields { get; init; }

        public DBUOMRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name, c => c.Abbreviation];
            DefaultOrder = [new OrderCriterion<UOM>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
