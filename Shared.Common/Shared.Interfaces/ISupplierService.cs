/*
 * Declares the supplier contract: lookup by id or code, full and changed-since lists, paging,
 * positional navigation under optional order criteria, and single and batch writes.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface ISupplierService
    {
        Task<Supplier?> FindByIdAsync(Guid id, string[]? includes = null);
        Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null);
        Task<List<Supplier>> GetAllAsync(string[]? includes = null);
        /// <summary>
        /// GetUpdatedSinceAsync takes only a timestamp and has no includes parameter, unlike
        /// GetAllAsync.
        /// </summary>
        Task<List<Supplier>> GetUpdatedSinceAsync(DateTime dateTime);
        Task<PaginatedResult<Supplier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
        Task<Supplier?> GetFirstAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
        Task<Supplier?> GetLastAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
        Task<Supplier?> GetNextAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
        Task<Supplier?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null);
        Task<Supplier> AddAsync(Supplier supplier);
        Task<Supplier> UpdateAsync(Supplier supplier);
        Task<Supplier> SaveAsync(Supplier supplier);
        /// <summary>
        /// SaveManyAsync takes a whole list and returns an unnamed (int, int) pair, so callers read
        /// its two values by position as Item1 and Item2.
        /// </summary>
        Task<(int, int)> SaveManyAsync(List<Supplier> suppliers);
        Task<bool> DeleteAsync(Supplier supplier);
    }
}
