/*
 * Defines the async contract every repository interface here extends, generic over types derived
 * from BaseDBEntity and addressed by Guid ids. Reads take an optional includes array, and counts
 * and pages take an optional search string. The paged, first, last, next and previous lookups take
 * an optional OrderCriterion list, and the next and previous lookups also take a current id.
 * Single lookups return a nullable entity, and deletes report a bool. Writes cover add, update,
 * add-or-update, sync and delete, singly or in batches.
 */
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IBaseEntityRepository<TEntity> where TEntity: BaseDBEntity {
    Task<TEntity?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<TEntity>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);
    Task<DateTime?> GetLastUpdatedAt();
    Task<List<TEntity>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null);
    Task<List<TEntity>> GetAllAsync(string[]? includes = null);
    Task<int> GetCountAsync(string? search = null);
    Task<List<TEntity>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
    Task<List<TEntity>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
    Task<TEntity?> GetFirstAsync(List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
    Task<TEntity?> GetLastAsync(List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
    Task<TEntity?> GetNextAsync(Guid currentId, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
    Task<TEntity?> GetPreviousAsync(Guid currentId, List<OrderCriterion<TEntity>>? orderCriteria = null, string[]? includes = null);
    Task<List<TEntity>> AddManyAsync(List<TEntity> entities);
    Task<List<TEntity>> SyncManyAsync(List<TEntity> entities);
    Task<TEntity> SyncAsync(TEntity entity);
    Task<TEntity> AddAsync(TEntity entity);
    Task<TEntity> UpdateAsync(TEntity entity);
    Task<TEntity> AddOrUpdateAsync(TEntity entity);
    Task<bool> DeleteAsync(TEntity entity);
    Task<bool> DeleteAsync(Guid id);
    Task<bool> DeleteManyAsync(Guid[] ids);
}
