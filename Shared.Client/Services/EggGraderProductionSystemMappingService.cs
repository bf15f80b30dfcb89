/*
 * Gives the client access to egg grader production system mappings by forwarding each call to the
 * matching hub method on the API client. Reads return the hub's result directly, and FindByIdAsync
 * may return null. Add, update and delete raise created, updated or deleted events through the
 * event store once the hub call returns. Delete raises its event only when the hub reports
 * success.
 */
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Data.Entities;
using Shared.Events.Interfaces;
using Shared.Events;

namespace Shared.Client.Services
{
    public class EggGraderProductionSystemMappingService : IEggGraderProductionSystemMappingService
    {
        private readonly IApiClient _apiClient;
        private IEntityEventStore _entityEventStore;

        public EggGraderProductionSystemMappingService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<List<EggGraderProductionSystemMapping>> GetAllAsync(string[] includes = null)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_GetAllAsync(includes);
        }

        public async Task<List<EggGraderProductionSystemMapping>> GetUpdatedSinceAsync(DateTime dateTime)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_GetUpdatedSinceAsync(dateTime);
        }

        public async Task<EggGraderProductionSystemMapping?> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Returns the mappings that belong to one egg grader id.
        /// </summary>
        public async Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[] includes = null)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_GetByEggGraderIdAsync(eggGraderId, includes);
        }

        /// <summary>
        /// The created event carries the mapping the hub returns, so values set by the server reach
        /// subscribers.
        /// </summary>
        public async Task<EggGraderProductionSystemMapping> AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            var result = await _apiClient.Hub.EggGraderProductionSystemMapping_AddAsync(eggGraderProductionSystemMapping);
            await _entityEventStore.Raise(new EntityCreatedEvent<EggGraderProductionSystemMapping>(result));
            return result;
        }

        public async Task<EggGraderProductionSystemMapping> UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            var result = await _apiClient.Hub.EggGraderProductionSystemMapping_UpdateAsync(eggGraderProductionSystemMapping);
            await _entityEventStore.Raise(new EntityUpdatedEvent<EggGraderProductionSystemMapping>(eggGraderProductionSystemMapping));
            return result;
        }

        /// <summary>
        /// A false result from the hub means no deleted event is raised. The flag is returned to
        /// the caller either way.
        /// </summary>
        public async Task<bool> DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            var result = await _apiClient.Hub.EggGraderProductionSystemMapping_DeleteAsync(eggGraderProductionSystemMapping);
            if (result)
                await _entityEventStore.Raise(new EntityDeletedEvent<EggGraderProductionSystemMapping>(eggGraderProductionSystemMapping));
            return result;
        }
    }
}
