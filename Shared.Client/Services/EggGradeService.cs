/*
 * Reads the full list of egg grades by forwarding the optional includes array to the hub's
 * EggGrade_GetAllAsync call and returning its list unchanged.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;

namespace Shared.Client.Services;

public class EggGradeService
{
    readonly IApiClient _apiClient;

    public EggGradeService(IApiClient apiClient)
    {
       _apiClient = apiClient;
    }


    public async Task<List<EggGrade>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.EggGrade_GetAllAsync(includes);
    }
}
