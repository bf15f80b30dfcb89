/*
 * Reads all egg sizes through the hub, passing the optional includes array through, and holds no
 * state beyond the API client.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;

namespace Shared.Client.Services;

public class EggSizeService
{
    readonly IApiClient _apiClient;

    public EggSizeService(IApiClient apiClient)
    {
       _apiClient = apiClient;
    }


    public async Task<List<EggSize>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.EggSize_GetAllAsync(includes);
    }
}
