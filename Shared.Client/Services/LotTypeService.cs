/*
 * Gives read-only client access to lot types: lookup by id, the full list and changes since a
 * time, each forwarded to the hub with its result returned unchanged.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Events;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class LotTypeService : ILotTypeService
{
    readonly IApiClient _apiClient;
    readonly IEntityEventStore _entityEventStore;

    public LotTypeService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    /// <summary>
    /// Null includes are passed on, and the result is nullable, so callers check for null.
    /// </summary>
    public async Task<LotType?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.LotType_FindByIdAsync(id, includes);
    }

    public async Task<List<LotType>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.LotType_GetAllAsync(includes);
    }

    public async Task<List<LotType>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.LotType_GetUpdatedSinceAsync(dateTime);
    }
}
