/*
 * Configures the base repository for document types, searching code and description and ordering
 * by Code rather than by a name column. No extra queries are added.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentTypeRepository : DBBaseEntityRepository<DocumentType>, IDocumentTypeRepository
    {
        protected sealed override Expression<Func<DocumentType, object>>[] SearchFields { get; init; }

        public DBDocumentTypeRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Code, c => c.Description];
            DefaultOrder = [new OrderCriterion<DocumentType>(c => c.Code, SortDirection.Ascending)];
        }
    }
}
