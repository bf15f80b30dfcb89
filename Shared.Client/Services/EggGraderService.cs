/*
 * Wraps the API hub's EggGrader calls for the client. Reads pass their arguments straight through,
 * while add, update and delete also publish an entity event on the shared event store once the hub
 * call has completed. The event is raised only after the awaited hub call returns, so an exception
 * from the hub propagates before any event is published.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Common;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace Shared.Client.Services;

public class EggGraderService : IEggGraderService
{
    readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public EggGraderService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
       _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }


    public async Task<List<EggGrader>> GetAllAsync(string[]? includes = null)
    {
        return await _apiClient.Hub.EggGrader_GetAllAsync(includes);
    }

    public async Task<PaginatedResult<EggGrader>> GetPaginatedAsync(int pageNumber, int pageSize,
        string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.EggGrader_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<List<EggGrader>> GetUpdatedSinceAsync(DateTime dateTime)
    {
        return await _apiClient.Hub.EggGrader_GetUpdatedSinceAsync(dateTime);

    }

    public async Task<EggGrader?> FindByIdAsync(Guid id, string[]? includes = null)
    {
       return await _apiClient.Hub.EggGrader_FindByIdAsync(id, includes);
    }

    public async Task<EggGrader> AddAsync(EggGrader eggGrader)
    {
        var result = await _apiClient.Hub.EggGrader_AddAsync(eggGrader);
        // The created event carries the entity returned by the hub rather than the argument.
        await _entityEventStore.Raise(new EntityCreatedEvent<EggGrader>(result));
        return result;
    }

    public async Task<EggGrader?> UpdateAsync(EggGrader eggGrader)
    {
        var result = await _apiClient.Hub.EggGrader_UpdateAsync(eggGrader);
        // The updated event is built from the argument passed in, not from the hub's result, and
        // is raised whatever that result is.
        await _entityEventStore.Raise(new EntityUpdatedEvent<EggGrader>(eggGrader));
        return result;
    }

    public async Task<bool> DeleteAsync(EggGrader eggGrader)
    {
        var result = await _apiClient.Hub.EggGrader_DeleteAsync(eggGrader);
        // Listeners hear about a deletion only when the hub reports true.
        if (result)
            await _entityEventStore.Raise(new EntityDeletedEvent<EggGrader>(eggGrader));
        return result;
    }
}
