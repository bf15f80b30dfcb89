/*
 * User repository that searches and sorts by username and offers two single-user lookups, one by
 * username and one by PIN code. Each lookup returns null when nothing matches.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBUserRepository : DBBaseEntityRepository<User>, IUserRepository
    {
        protected sealed override Expression<Func<User, object>>[] SearchFields { get; init; }

        public DBUserRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Username];
            DefaultOrder = [new OrderCriterion<User>(c => c.Username, SortDirection.Ascending)];
        }

        public async Task<User?> FindByUsernameAsync(string username, string[]? includes = null)
        {
            return await Query(includes).FirstOrDefaultAsync(c => c.Username == username);
        }

        public async Task<User?> FindByPinCodeAsync(string pinCode, string[]? includes = null)
        {
            // Compares the stored PinCode with the argument by plain equality in the query. If two
            // users share a PIN, only one is returned, and nothing here decides which.
            return await Query(includes).FirstOrDefaultAsync(c => c.PinCode == pinCode);
        }
    }
}
