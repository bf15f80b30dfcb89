/*
 * Provides driver operations: a nullable lookup by id, full and updated-since lists, and paging
 * with an optional search string. It also has ordered first, last, next and previous navigation,
 * plus single and batch writes. Navigation results are nullable, while add, update and save
 * resolve to a non-null Driver.
 */
#nullable enable

using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IDriverService
{
    Task<Driver?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<Driver>> GetAllAsync(string[]? includes = null);
    Task<List<Driver>> GetUpdatedSinceAsync(DateTime dateTime);

    /// <summary>
    /// The include parameter here is named includeProperties.
    /// </summary>
    Task<PaginatedResult<Driver>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includeProperties = null);

    Task<Driver?> GetFirstAsync(
        List<OrderCriterion<Driver>>? orderCriteria = null,
        string[]? includes = null);

    Task<Driver?> GetLastAsync(
        List<OrderCriterion<Driver>>? orderCriteria = null,
        string[]? includes = null);

    Task<Driver?> GetNextAsync(
        Guid currentId,
        List<OrderCriterion<Driver>>? orderCriteria = null,
        string[]? includes = null);

    Task<Driver?> GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<Driver>>? orderCriteria = null,
        string[]? includes = null);

    Task<Driver> AddAsync(Driver driver);
    Task<Driver> UpdateAsync(Driver driver);
    Task<bool> DeleteAsync(Driver driver);

    Task<Driver> SaveAsync(Driver driver);
    /// <summary>
    /// The batch save returns only created and updated counts, and DeleteAsync reports a bool for a
    /// single driver.
    /// </summary>
    Task<(int created, int updated)> SaveManyAsync(List<Driver> drivers);
}
