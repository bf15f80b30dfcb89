/*
 * Gives read-only client access to location types: lookup by id, the full list and changes since a
 * given time, each forwarded unchanged to the hub.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class LocationTypeService : ILocationTypeService
{
    readonly IApiClient _apiClient;

    public LocationTypeService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    /// <summary>
    /// The result may be null, as the nullable return type allows, so callers must check it.
    /// </summary>
    public async Task<LocationType?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.LocationType_FindByIdAsync(id, includes);
    }

    public async Task<List<LocationType>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.LocationType_GetAllAsync(includes);

    }

    public async Task<List<LocationType>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.LocationType_GetUpdatedSinceAsync(dateTime);

    }
}
