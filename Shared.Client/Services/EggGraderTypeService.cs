/*
 * Gives read-only client access to egg grader types: each method forwards its arguments to the
 * matching hub call and returns the hub's result as is, and none raises an event.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class EggGraderTypeService : IEggGraderTypeService
{
    readonly IApiClient _apiClient;
    IEntityEventStore _entityEventStore;

    public EggGraderTypeService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
       _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }


    public async Task<List<EggGraderType>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.EggGraderType_GetAllAsync(includes);
    }

    /// <summary>
    /// Takes a DateTime cut-off and returns the list the hub reports as changed since then; the
    /// cut-off is passed on unchanged.
    /// </summary>
    public async Task<List<EggGraderType>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.EggGraderType_GetUpdatedSinceAsync(dateTime);

    }

    public async Task<EggGraderType?> FindByIdAsync(Guid id, string[]? includes = null)
    {
       return await _apiClient.Hub.EggGraderType_FindByIdAsync(id, includes);
    }
}
