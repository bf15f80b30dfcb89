/*
 * Generic Entity Framework repository that the entity repositories build on. Reads run untracked
 * with optional includes, and a search ORs together LIKE matches on the subclass's SearchFields.
 * Every order ends with the id, so paging and neighbour lookups are deterministic. Writes go
 * through SaveChangesAsync, which stamps CreatedAt and UpdatedAt unless told not to and always
 * clears the change tracker afterwards, leaving nothing tracked between calls. Deletes run
 * directly in the database and bypass both the tracker and the stamping.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public abstract class DBBaseEntityRepository<T> : IBaseEntityRepository<T> where T : BaseDBEntity
    {
        protected readonly AppDbContext _dbContext;
        /// <summary>
        /// Writes and scalar queries use the set directly, while entity reads go through Query so
        /// that their results come back untracked.
        /// </summary>
        protected readonly DbSet<T> _dbSet;

        /// <summary>
        /// Fields searched (LIKE %search%) by GetCountAsync and the paginated queries
        /// </summary>
        protected abstract Expression<Func<T, object>>[] SearchFields { get; init; }

        /// <summary>
        /// Order used when the caller gives no order criteria (the id always breaks ties)
        /// </summary>
        protected List<OrderCriterion<T>> DefaultOrder { get; init; } = [];

        protected DBBaseEntityRepository(AppDbContext dbContext)
        {
            _dbContext = dbContext;
            _dbSet = dbContext.Set<T>();
        }

        protected IQueryable<T> Query(string[]? includes = null)
        {
            // Because of AsNoTracking, changing a returned entity changes nothing in the database
            // until it is passed to UpdateAsync or SyncAsync.
            var query = _dbSet.AsNoTracking();
            foreach (var include in includes ?? [])
                query = query.Include(include);
            return query;
        }

        protected IQueryable<T> ApplySearch(IQueryable<T> query, string? search)
        {
            if (string.IsNullOrWhiteSpace(search) || SearchFields.Length == 0)
                return query;

            // Builds e => Like(field1, "%text%") || Like(field2, "%text%") over one shared
            // parameter, so EF can translate the whole filter.
            var entity = Expression.Parameter(typeof(T), "e");
            var pattern = Expression.Constant($"%{search}%");
            Expression? condition = null;
            foreach (var field in SearchFields)
            {
                // Each selector has its own parameter, which is swapped for the shared one so that
                // all fields refer to the same entity.
                var value = ReplacingExpressionVisitor.Replace(field.Parameters[0], entity, field.Body);
                // Selectors typed as object wrap value-type fields in a Convert, and unwrapping it
                // exposes the real type, for example int? for a nullable number.
                if (value is UnaryExpression { NodeType: ExpressionType.Convert } convert)
                    value = convert.Operand;
                // A nullable field is read through Value, and anything not already text is
                // compared through ToString, so a number 42 matches the search 4.
                if (Nullable.GetUnderlyingType(value.Type) != null)
                    value = Expression.Property(value, "Value");
                if (value.Type != typeof(string))
                    value = Expression.Call(value, nameof(ToString), null);

                var like = Expression.Call(typeof(DbFunctionsExtensions), nameof(DbFunctionsExtensions.Like), null,
                    Expression.Constant(EF.Functions), value, pattern);
                // The fields are ORed, so a row matches when any one field contains the text.
                condition = condition is null ? like : Expression.OrElse(condition, like);
            }
            return query.Where(Expression.Lambda<Func<T, bool>>(condition!, entity));
        }

        protected IQueryable<T> ApplyOrder(IQueryable<T> query, List<OrderCriterion<T>>? orderCriteria, bool reverse = false)
        {
            IOrderedQueryable<T>? ordered = null;
            // A null list falls back to DefaultOrder. An empty list given by the caller applies no
            // criteria, leaving the id order alone.
            foreach (var criterion in orderCriteria ?? DefaultOrder)
            {
                // reverse flips each criterion, so Name ascending becomes descending. The id
                // tie-breaker flips with it, making the reverse order the exact mirror that
                // GetLastAsync uses.
                var ascending = (criterion.Direction == SortDirection.Ascending) != reverse;
                ordered = ordered is null
                    ? (ascending ? query.OrderBy(criterion.KeySelector) : query.OrderByDescending(criterion.KeySelector))
                    : (ascending ? ordered.ThenBy(criterion.KeySelector) : ordered.ThenByDescending(criterion.KeySelector));
            }
            if (ordered is null)
                return reverse ? query.OrderByDescending(e => e.Id) : query.OrderBy(e => e.Id);
            // Putting the id last makes the order total, so rows with equal keys do not shuffle
            // between pages.
            return reverse ? ordered.ThenByDescending(e => e.Id) : ordered.ThenBy(e => e.Id);
        }

        protected async Task<List<T>> PageAsync(IQueryable<T> query, int pageNumber, int pageSize, string? search, List<OrderCriterion<T>>? orderCriteria = null)
        {
            // Search comes before order, then skip and take: page 3 of size 20 skips 40 rows, and
            // page numbers below 1 are read as page 1.
            return await ApplyOrder(ApplySearch(query, search), orderCriteria)
                .Skip((Math.Max(pageNumber, 1) - 1) * pageSize)
                .Take(pageSize)
                .ToListAsync();
        }

        /// <summary>
        /// The entity that comes step places after (or before, step &lt; 0) the current one in the given order
        /// </summary>
        protected async Task<T?> GetNeighbourAsync(IQueryable<T> query, Guid currentId, int step, List<OrderCriterion<T>>? orderCriteria, string[]? includes)
        {
            // Loads every id of the ordered query, with no search, and finds the neighbour in
            // memory. With ids [a, b, c], current b and step 1, the result is c. A missing current
            // id, or a step past either end, gives null.
            var ids = await ApplyOrder(query, orderCriteria).Select(e => e.Id).ToListAsync();
            var index = ids.IndexOf(currentId);
            if (index < 0 || index + step < 0 || index + step >= ids.Count)
                return null;
            return await FindByIdAsync(ids[index + step]!.Value, includes);
        }

        /// <summary>
        /// Saves the tracked changes: new entities get CreatedAt/UpdatedAt, the updated root gets UpdatedAt
        /// (sync passes stamp: false to keep the incoming times)
        /// </summary>
        protected async Task SaveChangesAsync(bool stamp = true, T? updated = null)
        {
            try
            {
                // One time is taken for the whole save, so all entities added together get equal
                // stamps.
                var now = DateTime.UtcNow;
                if (stamp)
                {
                    // Every added entity in the tracker is stamped, not only the root, so children
                    // added with it get times too. Modified children keep the UpdatedAt they came
                    // with.
                    foreach (var entry in _dbContext.ChangeTracker.Entries<BaseDBEntity>().Where(e => e.State == EntityState.Added))
                        entry.Entity.CreatedAt = entry.Entity.UpdatedAt = now;
                    if (updated != null)
                        updated.UpdatedAt = now;
                }
                await _dbContext.SaveChangesAsync();
            }
            finally
            {
                // Clearing even after a failure detaches everything, so the next operation on this
                // context cannot pick up leftover added or modified entities.
                _dbContext.ChangeTracker.Clear();
            }
        }

        public async Task<T?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await Query(includes).FirstOrDefaultAsync(e => e.Id == id);
        }

        public async Task<List<T>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
        {
            // The ids are cast to Guid? because the entity's Id is nullable, so Contains compares
            // values of the same type.
            var keys = ids.Select(id => (Guid?)id).ToList();
            return await Query(includes).Where(e => keys.Contains(e.Id)).ToListAsync();
        }

        public async Task<DateTime?> GetLastUpdatedAt()
        {
            // The cast to DateTime? makes an empty table give null instead of throwing.
            return await _dbSet.MaxAsync(e => (DateTime?)e.UpdatedAt);
        }

        public async Task<List<T>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null)
        {
            // The comparison is strictly later, so passing the last seen UpdatedAt does not return
            // those rows again.
            return await Query(includes).Where(e => e.UpdatedAt > dateTime).ToListAsync();
        }

        public async Task<List<T>> GetAllAsync(string[]? includes = null)
        {
            return await ApplyOrder(Query(includes), null).ToListAsync();
        }

        public async Task<int> GetCountAsync(string? search = null)
        {
            // Counts with the same search as the paged queries.
            return await ApplySearch(_dbSet, search).CountAsync();
        }

        public async Task<List<T>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            return await PageAsync(Query(includes), pageNumber, pageSize, search);
        }

        public async Task<List<T>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await PageAsync(Query(includes), pageNumber, pageSize, search, orderCriteria);
        }

        public async Task<T?> GetFirstAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await ApplyOrder(Query(includes), orderCriteria).FirstOrDefaultAsync();
        }

        public async Task<T?> GetLastAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            // The first row of the mirrored order is the last row of the normal one.
            return await ApplyOrder(Query(includes), orderCriteria, reverse: true).FirstOrDefaultAsync();
        }

        public async Task<T?> GetNextAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await GetNeighbourAsync(_dbSet, currentId, 1, orderCriteria, includes);
        }

        public async Task<T?> GetPreviousAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await GetNeighbourAsync(_dbSet, currentId, -1, orderCriteria, includes);
        }

        public async Task<List<T>> AddManyAsync(List<T> entities)
        {
            // The whole list is saved in one SaveChanges call and stamped with one time.
            _dbSet.AddRange(entities);
            await SaveChangesAsync();
            return entities;
        }

        public async Task<List<T>> SyncManyAsync(List<T> entities)
        {
            var result = new List<T>();
            foreach (var entity in entities)
                result.Add(await SyncAsync(entity));
            return result;
        }

        /// <summary>
        /// Inserts the entity, or replaces the stored one unless the stored UpdatedAt is newer
        /// </summary>
        public async Task<T> SyncAsync(T entity)
        {
            // An incoming entity with no id, or whose id is not stored, is inserted.
            var stored = entity.Id.HasValue ? await FindByIdAsync(entity.Id.Value) : null;
            // Ties go to the incoming copy, which still overwrites when UpdatedAt is equal. Only a
            // strictly newer stored copy wins, and it is returned unchanged with nothing saved.
            if (stored is null)
                _dbSet.Add(entity);
            else if (entity.UpdatedAt >= stored.UpdatedAt)
                _dbSet.Update(entity);
            else
                return stored;

            // Skipping the stamp keeps the sender's CreatedAt and UpdatedAt, which later syncs
            // compare against.
            await SaveChangesAsync(stamp: false);
            return entity;
        }

        public async Task<T> AddAsync(T entity)
        {
            _dbSet.Add(entity);
            await SaveChangesAsync();
            return entity;
        }

        public async Task<T> UpdateAsync(T entity)
        {
            _dbSet.Update(entity);
            // Only this entity's UpdatedAt is refreshed. CreatedAt is whatever the caller sends,
            // since Update marks all properties as modified.
            await SaveChangesAsync(updated: entity);
            return entity;
        }

        public async Task<T> AddOrUpdateAsync(T entity)
        {
            // Existence is checked in the database, not only whether an id is set, so an id chosen
            // by the client that is not stored yet is inserted.
            if (entity.Id.HasValue && await _dbSet.AnyAsync(e => e.Id == entity.Id))
                return await UpdateAsync(entity);
            return await AddAsync(entity);
        }

        public async Task<bool> DeleteAsync(T entity)
        {
            return await DeleteAsync(entity.Id!.Value);
        }

        public virtual async Task<bool> DeleteAsync(Guid id)
        {
            // ExecuteDeleteAsync runs one DELETE in the database without loading or tracking
            // anything, and the result is true when at least one row was removed.
            return await _dbSet.Where(e => e.Id == id).ExecuteDeleteAsync() > 0;
        }

        public async Task<bool> DeleteManyAsync(Guid[] ids)
        {
            var keys = ids.Select(id => (Guid?)id).ToList();
            // The result is true if any of the ids was deleted, not only when all of them were.
            return await _dbSet.Where(e => keys.Contains(e.Id)).ExecuteDeleteAsync() > 0;
        }
    }
}
