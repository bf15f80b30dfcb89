/*
 * Acts as the client gateway for handling unit types over the API hub. Reads cover the full list,
 * pages with an optional search string, changes since a time, lookup by id and ordered navigation
 * from a current id. Add, update and delete call the hub first and then raise the matching entity
 * event on the shared store, and SaveAsync picks add or update from the Id.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class HandlingUnitTypeService : IHandlingUnitTypeService
{
    readonly IApiClient _apiClient;
    readonly IEntityEventStore _entityEventStore;

    public HandlingUnitTypeService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }


    public async Task<List<HandlingUnitType>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnitType_GetAllAsync(includes);
    }

    /// <summary>
    /// The includes parameter is named includeProperties here but is passed to the hub in the same
    /// position as includes elsewhere.
    /// </summary>
    public async Task<PaginatedResult<HandlingUnitType>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
    {
        return await _apiClient.Hub.HandlingUnitType_GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
    }

    public async Task<List<HandlingUnitType>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.HandlingUnitType_GetUpdatedSinceAsync(dateTime);

    }

    public async Task<HandlingUnitType?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnitType_FindByIdAsync(id, includes);
    }

    /// <summary>
    /// Which record is first or last depends on the order criteria, and null criteria are sent to
    /// the hub as is.
    /// </summary>
    public async Task<HandlingUnitType?> GetFirstAsync(List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
        string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnitType_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<HandlingUnitType?> GetLastAsync(List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnitType_GetLastAsync(orderCriteria, includes);
    }

    /// <summary>
    /// currentId identifies the record to step from, and the hub receives it with the same criteria
    /// and includes.
    /// </summary>
    public async Task<HandlingUnitType?> GetNextAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnitType_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<HandlingUnitType?> GetPreviousAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnitType_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<HandlingUnitType> AddAsync(HandlingUnitType handlingUnitType)
    {
        var result = await _apiClient.Hub.HandlingUnitType_AddAsync(handlingUnitType);
        // The created event carries the hub's result, not the argument.
        await _entityEventStore.Raise(new EntityCreatedEvent<HandlingUnitType>(result));
        return result;
    }

    public async Task<HandlingUnitType?> UpdateAsync(HandlingUnitType handlingUnitType)
    {
        var result = await _apiClient.Hub.HandlingUnitType_UpdateAsync(handlingUnitType);
        // The updated event is built from the argument rather than the hub's result and is raised
        // whatever the hub returns.
        await _entityEventStore.Raise(new EntityUpdatedEvent<HandlingUnitType>(handlingUnitType));
        return result;
    }

    public async Task<HandlingUnitType?> SaveAsync(HandlingUnitType handlingUnitType)
    {
        // For example, a type with Id null is added and yields a created event, while any other Id
        // is treated as existing and updated.
        if (handlingUnitType.Id == null)
        {
            return await AddAsync(handlingUnitType);
        }
        else
        {
            return await UpdateAsync(handlingUnitType);
        }
    }

    public async Task<bool> DeleteAsync(HandlingUnitType handlingUnitType)
    {
        var result = await _apiClient.Hub.HandlingUnitType_DeleteAsync(handlingUnitType);
        // The deleted event follows only a true result from the hub.
        if (result)
            await _entityEventStore.Raise(new EntityDeletedEvent<HandlingUnitType>(handlingUnitType));

        return result;
    }

}
