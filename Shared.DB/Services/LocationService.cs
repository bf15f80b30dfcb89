using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    /// <summary>
    /// Location service that adds egg-production and stock queries on top of the base entity
    /// service.
    /// </summary>
    public class LocationService : BaseDBEntityService<Location>, ILocationService
    {
        private readonly ILocationRepository _locationRepository;

        public LocationService(
            AppDbContext dbContext,
            ILocationRepository locationRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, locationRepository, entityEventStore)
        {
            _locationRepository = locationRepository;
        }

        /// <summary>
        /// Get all locations that have egg production (for daily summary placement selection)
        /// </summary>
        public async Task<List<Location>> GetWithEggProductionAsync(string[] includes = null)
        {
            return await _locationRepository.GetWithEggProductionAsync(includes);
        }

        /// <summary>
        /// Get locations with egg production in a specific building
        /// </summary>
        public async Task<List<Location>> GetWithEggProductionInBuildingAsync(Guid buildingId, string[] includes = null)
        {
            // Every egg-production location is loaded first, with its includes, and then filtered
            // in memory, so rows in other buildings are fetched and dropped.
            var allLocations = await GetWithEggProductionAsync(includes);
            // Only direct children match (ParentId equals buildingId); locations nested one level
            // deeper are left out.
            return allLocations.Where(l => l.ParentId == buildingId).ToList();
        }

        /// <summary>
        /// Get all locations that have stock (for checking capacity)
        /// </summary>
        public async Task<List<Location>> GetWithStockAsync(string[] includes = null)
        {
            return await _locationRepository.GetWithStockAsync(includes);
        }

        /// <summary>
        /// Get locations with stock in a specific building
        /// </summary>
        public async Task<List<Location>> GetWithStockInBuildingAsync(Guid buildingId, string[] includes = null)
        {
            // Same in-memory filter as the egg-production query: all stock locations are loaded,
            // then narrowed.
            var allLocations = await GetWithStockAsync(includes);
            return allLocations.Where(l => l.ParentId == buildingId).ToList();
        }

        /// <summary>
        /// Get locations with stock that are NOT in the specified building
        /// </summary>
        public async Task<List<Location>> GetWithStockNotInBuildingAsync(Guid buildingId, string[] includes = null)
        {
            var allLocations = await GetWithStockAsync(includes);
            // Locations with a null ParentId count as not in the building, because null !=
            // buildingId is true.
            return allLocations.Where(l => l.ParentId != buildingId).ToList();
        }
    }
}
