/*
 * Gives read-only client access to egg production systems, forwarding each request to the hub and
 * returning its list unchanged.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class EggProductionSystemService : IEggProductionSystemService
{
    readonly IApiClient _apiClient;

    public EggProductionSystemService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }


    public async Task<List<EggProductionSystem>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.EggProductionSystem_GetAllAsync(includes);
    }

    /// <summary>
    /// The DateTime cut-off goes to the hub unchanged, and no filtering is done here.
    /// </summary>
    public async Task<List<EggProductionSystem>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.EggProductionSystem_GetUpdatedSinceAsync(dateTime);
    }
}
