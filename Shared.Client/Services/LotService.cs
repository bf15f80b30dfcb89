/*
 * Gives client access to lots over the API hub: lookup by one id or many, filtered lists, changes
 * since a time, pages with a search string, and bulk sync. Each method forwards its arguments and
 * returns the hub's result, and unlike the location and employee services, none raises an entity
 * event.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Events;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class LotService : ILotService
{
    readonly IApiClient _apiClient;
    readonly IEntityEventStore _entityEventStore;

    public LotService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<Lot?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.Lot_FindByIdAsync(id, includes);
    }

    public async Task<List<Lot>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
    {
        return await _apiClient.Hub.Lot_GetByIdsAsync(ids, includes);
    }

    public async Task<List<Lot>> GetAllAsync(LotFilter? filter = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Lot_GetAllAsync(filter, includes);
    }

    /// <summary>
    /// The DateTime cut-off is sent with the optional LotFilter and includes in a single hub call.
    /// </summary>
    public async Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Lot_GetUpdatedSinceAsync(dateTime, filter, includes);
    }

    public async Task<PaginatedResult<Lot>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Lot_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    /// <summary>
    /// Callers get back the hub's list rather than the one they sent.
    /// </summary>
    public async Task<List<Lot>> SyncManyAsync(List<Lot> lots)
    {
        return await _apiClient.Hub.Lot_SyncManyAsync(lots);
    }
}
