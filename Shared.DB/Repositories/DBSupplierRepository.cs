/*
 * Supplier repository that declares code, name and VAT number as search fields and name as the
 * default sort. It can fetch a single supplier by exact code.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBSupplierRepository : DBBaseEntityRepository<Supplier>, ISupplierRepository
    {
        protected sealed override Expression<Func<Supplier, object>>[] SearchFields { get; init; }

        public DBSupplierRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Name, c => c.VatNumber];
            DefaultOrder = [new OrderCriterion<Supplier>(c => c.Name, SortDirection.Ascending)];
        }

        public async Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null)
        {
            // Uses exact Code equality and returns null rather than throwing when nothing matches.
            return await Query(includes).FirstOrDefaultAsync(c => c.Code == code);
        }
    }
}
