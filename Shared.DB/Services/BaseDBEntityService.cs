/*
 * Generic service over one entity repository. Reads, paging and first/last/next/previous
 * navigation pass straight to the repository, while add, update and delete wrap the repository
 * call and raise an entity event after it returns. SaveAsync and SaveManyAsync choose add or
 * update by looking the id up first, then go through AddAsync or UpdateAsync, so they raise the
 * same events. Paging goes through ToPageAsync, which derived services reuse with their own count
 * and page queries. SyncManyAsync is the one write method in this class that raises no event.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.DB.Services
{
    /// <summary>
    /// The service calls every entity shares, on its repository; add, update and delete raise the entity events
    /// </summary>
    public abstract class BaseDBEntityService<T> where T : BaseDBEntity
    {
        protected readonly AppDbContext _dbContext;
        protected readonly IBaseEntityRepository<T> _repository;
        protected readonly IEntityEventStore _entityEventStore;

        protected BaseDBEntityService(AppDbContext dbContext, IBaseEntityRepository<T> repository, IEntityEventStore entityEventStore)
        {
            _dbContext = dbContext;
            _repository = repository;
            _entityEventStore = entityEventStore;
        }

        public async Task<T?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await _repository.FindByIdAsync(id, includes);
        }

        public async Task<List<T>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
        {
            return await _repository.GetByIdsAsync(ids, includes);
        }

        public async Task<List<T>> GetAllAsync(string[]? includes = null)
        {
            return await _repository.GetAllAsync(includes);
        }

        public async Task<List<T>> GetUpdatedSinceAsync(DateTime dateTime)
        {
            return await _repository.GetUpdatedSinceAsync(dateTime);
        }

        /// <summary>
        /// A page of the entities (page -1 or past the end is the last page)
        /// </summary>
        public async Task<PaginatedResult<T>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
        {
            // The count takes the same search text as the page query, so TotalPages matches the
            // rows that search returns; it is read first because the requested page is clamped
            // against it.
            var totalItems = await _repository.GetCountAsync(search);
            return await ToPageAsync(totalItems, pageNumber, pageSize,
                page => _repository.GetPaginatedAsync(page, pageSize, search, includeProperties));
        }

        /// <summary>
        /// Builds a page from a known total: it clamps the requested page, then calls getItems once
        /// with the clamped number. Example: 45 items at page size 20 make ceil(2.25) = 3 pages; a
        /// request for page -1 or page 7 reads page 3, and a request for page 0 or -5 reads page 1.
        /// </summary>
        protected static async Task<PaginatedResult<T>> ToPageAsync(int totalItems, int pageNumber, int pageSize, Func<int, Task<List<T>>> getItems)
        {
            // At least one page even when totalItems is 0, so an empty result reports page 1 of 1
            // and getItems is still asked for page 1.
            var totalPages = Math.Max(1, (int)Math.Ceiling(totalItems / (double)pageSize));
            if (pageNumber == -1 || pageNumber > totalPages)
                pageNumber = totalPages;
            // Catches page numbers below 1 other than -1, which the check above already sent to
            // the last page.
            pageNumber = Math.Max(pageNumber, 1);

            return new PaginatedResult<T>
            {
                Items = await getItems(pageNumber),
                TotalItems = totalItems,
                TotalPages = totalPages,
                CurrentPage = pageNumber,
                PageSize = pageSize
            };
        }

        public async Task<T?> GetFirstAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await _repository.GetFirstAsync(orderCriteria, includes);
        }

        public async Task<T?> GetLastAsync(List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await _repository.GetLastAsync(orderCriteria, includes);
        }

        public async Task<T?> GetNextAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await _repository.GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<T?> GetPreviousAsync(Guid currentId, List<OrderCriterion<T>>? orderCriteria = null, string[]? includes = null)
        {
            return await _repository.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<T> AddAsync(T entity)
        {
            // The entity the repository returns replaces the argument, so the created event and
            // the caller both get that instance.
            entity = await _repository.AddAsync(entity);
            await _entityEventStore.Raise(new EntityCreatedEvent<T>(entity));
            return entity;
        }

        public async Task<T> UpdateAsync(T entity)
        {
            entity = await _repository.UpdateAsync(entity);
            await _entityEventStore.Raise(new EntityUpdatedEvent<T>(entity));
            return entity;
        }

        /// <summary>
        /// Adds a new entity, updates a stored one
        /// </summary>
        public async Task<T> SaveAsync(T entity)
        {
            // An entity whose id is set but not found is added rather than updated, so an id
            // chosen by the caller for a new row still leads to an add.
            if (entity.Id.HasValue && await _repository.FindByIdAsync(entity.Id.Value) is not null)
                return await UpdateAsync(entity);
            return await AddAsync(entity);
        }

        /// <summary>
        /// Saves each entity; returns how many were created and how many updated
        /// </summary>
        public async Task<(int, int)> SaveManyAsync(List<T> entities)
        {
            int created = 0, updated = 0;
            // Entities are handled one at a time in list order, each with its own lookup and
            // event. An empty list returns (0, 0), and the tuple is always (created, updated) in
            // that order.
            foreach (var entity in entities)
            {
                if (entity.Id.HasValue && await _repository.FindByIdAsync(entity.Id.Value) is not null)
                {
                    await UpdateAsync(entity);
                    updated++;
                }
                else
                {
                    await AddAsync(entity);
                    created++;
                }
            }
            return (created, updated);
        }

        public async Task<bool> DeleteAsync(T entity)
        {
            // The deleted event is raised only when the repository reports a delete, so an entity
            // it could not delete returns false and raises no event.
            var deleted = await _repository.DeleteAsync(entity);
            if (deleted)
                await _entityEventStore.Raise(new EntityDeletedEvent<T>(entity));
            return deleted;
        }

        /// <summary>
        /// Virtual, so a derived service can replace it; this base version returns the repository's
        /// result and raises no entity events for the synced rows.
        /// </summary>
        public virtual async Task<List<T>> SyncManyAsync(List<T> entities)
        {
            return await _repository.SyncManyAsync(entities);
        }
    }
}
