/*
 * Country repository that declares code and name as search fields and name-ascending as the
 * default order, and adds a lookup of one country by its code.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBCountryRepository : DBBaseEntityRepository<Country>, ICountryRepository
    {
        protected sealed override Expression<Func<Country, object>>[] SearchFields { get; init; }

        public DBCountryRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name];
            DefaultOrder = [new OrderCriterion<Country>(c => c.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Returns the first country whose Code equals iso2 exactly, or null when none matches. No
        /// ordering is added here, so if codes are duplicated, this code does not decide which row
        /// comes back.
        /// </summary>
        public async Task<Country?> FindByIso2Async(string iso2, string[]? includes = null)
        {
            return await Query(includes).FirstOrDefaultAsync(c => c.Code == iso2);
        }
    }
}
