/*
 * Repository for document lines: it searches description and product reference, orders by line
 * number, and loads the lines of one document. On delete it removes a line's allocations before
 * removing the line itself.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentLineRepository : DBBaseEntityRepository<DocumentLine>, IDocumentLineRepository
    {
        protected sealed override Expression<Func<DocumentLine, object>>[] SearchFields { get; init; }

        public DBDocumentLineRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Description, c => c.ProductReference];
            DefaultOrder = [new OrderCriterion<DocumentLine>(c => c.LineNumber, SortDirection.Ascending)];
        }

        public async Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null)
        {
            // Filters to one document's lines and passes null criteria to ApplyOrder. An unknown
            // documentId yields an empty list, not null.
            return await ApplyOrder(Query(includes).Where(d => d.DocumentId == documentId), null).ToListAsync();
        }

        /// <summary>
        /// A line goes with its allocations
        /// </summary>
        public override async Task<bool> DeleteAsync(Guid id)
        {
            // ExecuteDeleteAsync runs a bulk DELETE at once, outside the change tracker and before
            // base.DeleteAsync, so no allocation row still references the line when the line is
            // removed.
            await _dbContext.DocumentLineAllocations.Where(a => a.DocumentLineId == id).ExecuteDeleteAsync();
            return await base.DeleteAsync(id);
        }
    }
}
