/*
 * Lists the mappings between one document type and its document statuses. It filters by type id
 * and returns detached rows, eager-loading whatever navigation paths the caller names.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentTypeDocumentStatusMappingRepository : DBBaseEntityRepository<DocumentTypeDocumentStatusMapping>, IDocumentTypeDocumentStatusMappingRepository
    {
        protected sealed override Expression<Func<DocumentTypeDocumentStatusMapping, object>>[] SearchFields { get; init; }

        public DBDocumentTypeDocumentStatusMappingRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            // An empty array leaves this entity with no search expressions.
            SearchFields = [];
        }

        public async Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[] includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    // Include paths are plain strings checked only when the query executes, so a
                    // misspelled path fails at that point rather than at compile time.
                    query = query.Include(include);
                }
            }

            // An unknown or unused type id yields an empty list, never null.
            return await query
                .Where(d => d.DocumentTypeId == documentTypeId)
                .ToListAsync();
        }
    }
}
