/*
 * Provides customer operations: lookups by id, code or VAT number, full and updated-since lists,
 * and paged searches. It also offers first, last, next and previous navigation under a
 * caller-supplied list of OrderCriterion, plus single and batch writes and deletion. Reads accept
 * an optional includes array.
 */
using Shared.Data.Common;
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ICustomerService
{
    Task<Customer> FindByIdAsync(Guid id, string[] includes = null);
    Task<Customer> FindByCodeAsync(string code, string[] includes = null);
    Task<Customer> FindByVatNumberAsync(string vatNumber, string[] includes = null);
    Task<List<Customer>> GetUpdatedSinceAsync(DateTime dateTime);
    Task<List<Customer>> GetAllAsync(string[] includes = null);
    Task<PaginatedResult<Customer>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string search = null,
        string[] includes = null);

    /// <summary>
    /// Takes the same paging arguments as GetPaginatedAsync, plus an optional list of
    /// OrderCriterion for ordering the page.
    /// </summary>
    Task<PaginatedResult<Customer>> GetPaginated2Async(
        int pageNumber,
        int pageSize,
        string search = null,
        List<OrderCriterion<Customer>> orderCriteria = null,
        string[] includes = null);

    Task<Customer> GetFirstAsync(
        List<OrderCriterion<Customer>> orderCriteria = null,
        string[] includes = null);

    Task<Customer> GetLastAsync(
        List<OrderCriterion<Customer>> orderCriteria = null,
        string[] includes = null);

    /// <summary>
    /// Stepping takes the current record's id together with an ordering list. GetPreviousAsync has
    /// the same shape.
    /// </summary>
    Task<Customer> GetNextAsync(
        Guid currentId,
        List<OrderCriterion<Customer>> orderCriteria = null,
        string[] includes = null);

    Task<Customer> GetPreviousAsync(
        Guid currentId,
        List<OrderCriterion<Customer>> orderCriteria = null,
        string[] includes = null);

    Task<Customer> AddAsync(Customer customer);
    Task<Customer> UpdateAsync(Customer customer);
    Task<Customer> SaveAsync(Customer customer);
    /// <summary>
    /// The batch save reports only created and updated counts as a tuple, not the saved customers.
    /// </summary>
    Task<(int created, int updated)> SaveManyAsync(List<Customer> customers);
    Task<bool> DeleteAsync(Customer customer);
}
