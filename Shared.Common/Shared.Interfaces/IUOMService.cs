/*
 * Declares the UOM contract: id lookup, full and changed-since lists, paging, positional
 * navigation under optional order criteria, and add, update, save and delete.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IUOMService
    {
        /// <summary>
        /// FindByIdAsync names its id parameter uomId, which callers passing it by name must use.
        /// </summary>
        Task<UOM?> FindByIdAsync(Guid uomId, string[]? includes = null);
        Task<List<UOM>> GetAllAsync(string[]? includes = null);
        Task<List<UOM>> GetUpdatedSinceAsync(DateTime dateTime);
        /// <summary>
        /// Paging takes include names through includeProperties, while the other reads use
        /// includes.
        /// </summary>
        Task<PaginatedResult<UOM>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
        Task<UOM?> GetFirstAsync(List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
        Task<UOM?> GetLastAsync(List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
        Task<UOM?> GetNextAsync(Guid currentId, List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
        Task<UOM?> GetPreviousAsync(Guid currentId, List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null);
        Task<UOM> AddAsync(UOM uom);
        Task<UOM> UpdateAsync(UOM uom);
        Task<UOM> SaveAsync(UOM uom);
        Task<bool> DeleteAsync(UOM uom);
    }
}
