/*
 * Gives client access to handling units over the API hub, with filtered and since-a-time queries,
 * bulk lookup by ids and bulk sync. Every method forwards its arguments unchanged and returns the
 * hub's result, and none of them raises an entity event.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Events;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class HandlingUnitService : IHandlingUnitService
{
    readonly IApiClient _apiClient;
    readonly IEntityEventStore _entityEventStore;

    public HandlingUnitService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnit_GetAllAsync(filter, includes);
    }

    public async Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnit_GetUpdatedSinceAsync(dateTime, filter, includes);
    }

    public async Task<List<HandlingUnit>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
    {
        return await _apiClient.Hub.HandlingUnit_GetByIdsAsync(ids, includes);
    }

    /// <summary>
    /// Returns the hub's list, not the one passed in, and raises no event, so listeners on the
    /// event store are not told of these changes.
    /// </summary>
    public async Task<List<HandlingUnit>> SyncManyAsync(List<HandlingUnit> handlingUnits)
    {
        return await _apiClient.Hub.HandlingUnit_SyncManyAsync(handlingUnits);
    }
}
