/*
 * Egg grade repository made up only of base-class configuration: Name is the single search field
 * and also the ascending default order.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEggGradeRepository : DBBaseEntityRepository<EggGrade>, IEggGradeRepository
    {
        protected sealed override Expression<Func<EggGrade, object>>[] SearchFields { get; init; }

        public DBEggGradeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Name];
            DefaultOrder = [new OrderCriterion<EggGrade>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
