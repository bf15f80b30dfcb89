/*
 * Customer repository that declares code, name and VAT number as search fields and name as the
 * default sort. It adds two single-row lookups, each built on Query with optional includes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBCustomerRepository : DBBaseEntityRepository<Customer>, ICustomerRepository
    {
        protected sealed override Expression<Func<Customer, object>>[] SearchFields { get; init; }

        public DBCustomerRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name, c => c.VatNumber];
            DefaultOrder = [new OrderCriterion<Customer>(c => c.Name, SortDirection.Ascending)];
        }

        public async Task<Customer?> FindByCodeAsync(string code, string[]? includes = null)
        {
            // Matches Code exactly and returns null when it is absent. With duplicate codes, no
            // ordering here fixes which customer is returned.
            return await Query(includes).FirstOrDefaultAsync(c => c.Code == code);
        }

        public async Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null)
        {
            // Same pattern as FindByCodeAsync but keyed on VatNumber; a null result means no
            // customer carries that number.
            return await Query(includes).FirstOrDefaultAsync(c => c.VatNumber == vatNumber);
        }
    }
}
