/*
 * Provides employee operations: lookups by id or code, full and updated-since lists, and paging
 * with optional search. It also offers ordered first, last, next and previous navigation keyed by
 * the current id, plus add, update, save, batch save and delete.
 */
#nullable enable

using Shared.Data.Common;
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEmployeeService
{
    Task<Employee> FindByIdAsync(Guid id, string[] includes = null);
    Task<Employee> FindByCodeAsync(string code, string[] includes = null);
    Task<List<Employee>> GetUpdatedSinceAsync(DateTime dateTime);
    Task<List<Employee>> GetAllAsync(string[] includes = null);
    /// <summary>
    /// Paging takes a page number, a page size and optional search text, and resolves to a
    /// PaginatedResult of employees.
    /// </summary>
    Task<PaginatedResult<Employee>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[] includes = null);

    Task<Employee> GetFirstAsync(
        List<OrderCriterion<Employee>> orderCriteria = null,
        string[] includes = null);

    Task<Employee> GetLastAsync(
        List<OrderCriterion<Employee>> orderCriteria = null,
        string[] includes = null);

    Task<Employee> GetNextAsync(
        Guid currentId,
        List<OrderCriterion<Employee>> orderCriteria = null,
        string[] includes = null);

    Task<Employee> GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<Employee>> orderCriteria = null,
        string[] includes = null);

    Task<Employee> AddAsync(Employee employee);
    Task<Employee> UpdateAsync(Employee employee);
    Task<Employee> SaveAsync(Employee employee);
    /// <summary>
    /// The batch save reports a (created, updated) count pair rather than the saved employees.
    /// </summary>
    Task<(int created, int updated)> SaveManyAsync(List<Employee> employees);
    Task<bool> DeleteAsync(Employee employee);
}
