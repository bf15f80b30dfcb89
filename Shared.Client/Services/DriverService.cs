/*
 * Gives the client access to drivers by forwarding each call to the matching Driver_ method on the
 * API client's hub. Add, update and delete raise created, updated or deleted events through the
 * event store after the hub call returns. Delete raises its event only when the hub reports
 * success. SaveAsync chooses between add and update according to whether the driver has an id, and
 * SaveManyAsync sends a batch without raising any events.
 */
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Data.Entities;
using Shared.Events.Interfaces;
using Shared.Events;
using Shared.Common;
using Shared.Data.Common;

namespace Shared.Client.Services
{
    public class DriverService : IDriverService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        public DriverService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<Driver> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.Driver_FindByIdAsync(id, includes);
        }

        public async Task<List<Driver>> GetAllAsync(string[] includes = null)
        {
            return await _apiClient.Hub.Driver_GetAllAsync(includes);
        }

        public async Task<PaginatedResult<Driver>> GetPaginatedAsync(
            int pageNumber,
            int pageSize,
            string? search = null,
            string[] includes = null)
        {
            return await _apiClient.Hub.Driver_GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        public async Task<List<Driver>> GetUpdatedSinceAsync(DateTime dateTime)
        {
            return await _apiClient.Hub.Driver_GetUpdatedSinceAsync(dateTime);
        }

        /// <summary>
        /// First, last, next and previous walk the drivers in the order set by the criteria.
        /// currentId marks where next and previous start.
        /// </summary>
        public async Task<Driver> GetFirstAsync(
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[] includes = null)
        {
            return await _apiClient.Hub.Driver_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<Driver> GetLastAsync(
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[] includes = null)
        {
            return await _apiClient.Hub.Driver_GetLastAsync(orderCriteria, includes);
        }

        public async Task<Driver> GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[] includes = null)
        {
            return await _apiClient.Hub.Driver_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<Driver> GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[] includes = null)
        {
            return await _apiClient.Hub.Driver_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<Driver> AddAsync(Driver driver)
        {
            var result = await _apiClient.Hub.Driver_AddAsync(driver);
            await _entityEventStore.Raise(new EntityCreatedEvent<Driver>(result));
            return result;
        }

        public async Task<Driver> UpdateAsync(Driver driver)
        {
            var result = await _apiClient.Hub.Driver_UpdateAsync(driver);
            await _entityEventStore.Raise(new EntityUpdatedEvent<Driver>(driver));
            return result;
        }
        /// <summary>
        /// Saves a driver, either creating a new one or updating an existing one
        /// </summary>
        public async Task<Driver> SaveAsync(Driver driver)
        {
            // A null id marks a driver that has not been saved, so it goes to AddAsync, and any
            // non-null id goes to UpdateAsync. Either path raises its own event, so callers need
            // not raise one.
            if (driver.Id is null)
            {
                return await AddAsync(driver);
            }
            else
            {
                return await UpdateAsync(driver);
            }
        }

        /// <summary>
        /// The hub returns whether the delete succeeded. The deleted event is raised only on true,
        /// and the flag is returned either way so callers can detect a failed delete.
        /// </summary>
        public async Task<bool> DeleteAsync(Driver driver)
        {
            var result = await _apiClient.Hub.Driver_DeleteAsync(driver);
            if (result)
                await _entityEventStore.Raise(new EntityDeletedEvent<Driver>(driver));
            return result;
        }

        /// <summary>
        /// Passes the batch straight to the hub and returns its pair of integers unchanged. No
        /// events are raised for the saved drivers.
        /// </summary>
        public async Task<(int, int)> SaveManyAsync(List<Driver> drivers)
        {
            return await _apiClient.Hub.Driver_SaveManyAsync(drivers);
        }
    }
}
