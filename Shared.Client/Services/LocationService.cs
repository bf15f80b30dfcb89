/*
 * Acts as the client gateway for locations over the API hub. Most reads forward to a matching hub
 * call, including location lists narrowed to those with egg production or stock, optionally inside
 * or outside a building. Adds, updates and deletes publish entity events on the shared store after
 * the hub call, and SaveAsync chooses add or update by Id. The one method that does its own work
 * is GetFilteredByTypeAsync, which loads every location and filters in memory.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System.Linq;

namespace Shared.Client.Services;

public class LocationService : ILocationService
{
    readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public LocationService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<Location?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_FindByIdAsync(id, includes);
    }

    /// <summary>
    /// Filters on the client: it calls this class's GetAllAsync with no includes and keeps the
    /// locations whose TypeId equals the given type's Id. For example, with 200 locations of which
    /// 12 have that TypeId, all 200 come over the hub and 12 are returned.
    /// </summary>
    public async Task<List<Location>> GetFilteredByTypeAsync(LocationType type)
    {
        var allLocations = await GetAllAsync();
        return allLocations.Where(l => l.TypeId == type.Id ).ToList();
    }

    public async Task<List<Location>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetAllAsync(includes);
    }

    public async Task<List<Location>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.Location_GetUpdatedSinceAsync(dateTime);
    }

    public async Task<PaginatedResult<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<Location?> GetFirstAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<Location?> GetLastAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetLastAsync(orderCriteria, includes);
    }

    public async Task<Location?> GetNextAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetNextAsync(currentId, orderCriteria, includes);
    }

    /// <summary>
    /// Steps back from currentId under the given order criteria, and both are passed to the hub
    /// unchanged.
    /// </summary>
    public async Task<Location?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<Location> AddAsync(Location location)
    {
        var result = await _apiClient.Hub.Location_AddAsync(location);
        // The created event carries the returned location rather than the argument.
        await _entityEventStore.Raise(new EntityCreatedEvent<Location>(result));
        return result;
    }

    public async Task<Location?> UpdateAsync(Location location)
    {
        var result = await _apiClient.Hub.Location_UpdateAsync(location);
        // The event is raised with the caller's location, regardless of what the hub returned.
        await _entityEventStore.Raise(new EntityUpdatedEvent<Location>(location));

        return result;
    }

    public async Task<Location?> SaveAsync(Location location)
    {
        // A null Id means a new location, so it is added and a created event follows; otherwise it
        // is updated and an updated event follows.
        if (location.Id == null)
        {
            return await AddAsync(location);
        }
        else
        {
            return await UpdateAsync(location);
        }
    }

    public async Task<bool> DeleteAsync(Location location)
    {
        var result = await _apiClient.Hub.Location_DeleteAsync(location);
        // Only a true result from the hub publishes the deleted event.
        if (result)
            await _entityEventStore.Raise(new EntityDeletedEvent<Location>(location));

        return result;
    }

    public async Task<List<Location>> GetWithEggProductionAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetWithEggProductionAsync(includes);
    }

    /// <summary>
    /// buildingId is forwarded with includes to the hub's in-building egg-production query.
    /// </summary>
    public async Task<List<Location>> GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetWithEggProductionInBuildingAsync(buildingId, includes);
    }

    public async Task<List<Location>> GetWithStockAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetWithStockAsync(includes);
    }

    public async Task<List<Location>> GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetWithStockInBuildingAsync(buildingId, includes);
    }

    /// <summary>
    /// The building id here goes to the hub call for locations with stock not in that building, the
    /// counterpart of GetWithStockInBuildingAsync.
    /// </summary>
    public async Task<List<Location>> GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null)
    {
        return await _apiClient.Hub.Location_GetWithStockNotInBuildingAsync(buildingId, includes);
    }
}
