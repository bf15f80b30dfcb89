/*
 * Acts as the client gateway for employees over the API hub. Lookup, paging and ordered navigation
 * calls (first, last, next and previous relative to a current id under optional order criteria)
 * forward straight to the hub. Writes go through the hub first and then publish an event on the
 * shared entity event store so other parts of the client can react. SaveAsync routes to add or
 * update by whether the employee already has an Id, and SaveManyAsync reports a single aggregate
 * change.
 */
using CommunityToolkit.Mvvm.Messaging;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Events;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class EmployeeService : IEmployeeService
{
    readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public EmployeeService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<Employee?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_FindByIdAsync(id, includes);
    }
    public async Task<Employee?> FindByCodeAsync(string code, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_FindByCodeAsync(code, includes);
    }

    public async Task<List<Employee>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.Employee_GetUpdatedSinceAsync(dateTime);
    }

    public async Task<List<Employee>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_GetAllAsync(includes);
    }
    public async Task<PaginatedResult<Employee>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<Employee?> GetFirstAsync(List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<Employee?> GetLastAsync(List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_GetLastAsync(orderCriteria, includes);
    }

    /// <summary>
    /// The current id, null order criteria and null includes are all passed to the hub unchanged.
    /// </summary>
    public async Task<Employee?> GetNextAsync(Guid currentId, List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<Employee?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Employee_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<Employee> AddAsync(Employee employee)
    {
        var result = await _apiClient.Hub.Employee_AddAsync(employee);
        // Uses the hub's returned employee for the created event, so listeners see the hub's
        // record rather than the caller's object.
        await _entityEventStore.Raise(new EntityCreatedEvent<Employee>(result));
        return result;
    }

    public async Task<Employee?> UpdateAsync(Employee employee)
    {
        var result = await _apiClient.Hub.Employee_UpdateAsync(employee);
        await _entityEventStore.Raise(new EntityUpdatedEvent<Employee>(employee));

        return result;
    }

    public async Task<Employee?> SaveAsync(Employee employee)
    {
        // A null Id sends the employee to AddAsync: for example a new Employee with Id null is
        // added and raises a created event, while one with any Id goes to UpdateAsync and raises
        // an updated event.
        if (employee.Id == null)
        {
            return await AddAsync(employee);
        }
        else
        {
            return await UpdateAsync(employee);
        }
    }

    public async Task<bool> DeleteAsync(Employee employee)
    {
        var result = await _apiClient.Hub.Employee_DeleteAsync( employee);
        // No deleted event is raised when the hub returns false.
        if (result)
            await _entityEventStore.Raise(new EntityDeletedEvent<Employee>(employee));

        return  result ;
    }

    public async Task<(int created, int updated)> SaveManyAsync(List<Employee> employees)
    {
        var result = await _apiClient.Hub.Employee_SaveManyAsync(employees);
        // One aggregate event with the created and updated counts stands in for per-entity events,
        // and it is raised even when both counts are zero.
        await _entityEventStore.Raise(new EntitiesChangedEvent<Employee>(result.createdCount, result.updatedCount));
        return result;
    }
}
