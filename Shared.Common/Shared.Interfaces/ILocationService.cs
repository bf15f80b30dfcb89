using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    /// <summary>
    /// Contract for reading and changing locations. Besides the generic lookups, it offers queries
    /// that filter on the IsEggProduction and IsStock flags, optionally limited to or excluding one
    /// building.
    /// </summary>
    public interface ILocationService
    {
        Task<Location?> FindByIdAsync(Guid id, string[]? includes = null);
        Task<List<Location>> GetAllAsync(string[]? includes = null);
        Task<List<Location>> GetUpdatedSinceAsync(DateTime dateTime);
        /// <summary>
        /// pageNumber and pageSize select the page. search and includeProperties are optional and
        /// may be left null.
        /// </summary>
        Task<PaginatedResult<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
        Task<Location?> GetFirstAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null);
        Task<Location?> GetLastAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null);
        /// <summary>
        /// GetNextAsync and GetPreviousAsync step away from currentId using the ordering in
        /// orderCriteria, which may be null. Either call may return null.
        /// </summary>
        Task<Location?> GetNextAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null);
        Task<Location?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null);
        Task<Location> AddAsync(Location location);
        Task<Location> UpdateAsync(Location location);
        /// <summary>
        /// SaveAsync sits beside AddAsync and UpdateAsync, and like them returns a location rather
        /// than a flag.
        /// </summary>
        Task<Location> SaveAsync(Location location);
        /// <summary>
        /// Delete reports its outcome as a bool instead of returning the entity.
        /// </summary>
        Task<bool> DeleteAsync(Location location);
        


        /// <summary>
        /// Gets all locations where IsEggProduction is true
        /// </summary>
        /// <param name="includes">Optional navigation properties to include</param>
        /// <returns>List of locations with IsEggProduction = true</returns>
        Task<List<Location>> GetWithEggProductionAsync(string[]? includes = null);
        
        /// <summary>
        /// Gets all locations in a specific building where IsEggProduction is true
        /// </summary>
        /// <param name="buildingId">The building ID to filter by</param>
        /// <param name="includes">Optional navigation properties to include</param>
        /// <returns>List of locations with IsEggProduction = true in the specified building</returns>
        Task<List<Location>> GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null);
        
        /// <summary>
        /// Gets all locations where IsStock is true
        /// </summary>
        /// <param name="includes">Optional navigation properties to include</param>
        /// <returns>List of locations with IsStock = true</returns>
        Task<List<Location>> GetWithStockAsync(string[]? includes = null);
        
        /// <summary>
        /// Gets all locations in a specific building where IsStock is true
        /// </summary>
        /// <param name="buildingId">The building ID to filter by</param>
        /// <param name="includes">Optional navigation properties to include</param>
        /// <returns>List of locations with IsStock = true in the specified building</returns>
        Task<List<Location>> GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null);
        
        /// <summary>
        /// Gets all locations where IsStock is true and building is not the specified one
        /// </summary>
        /// <param name="buildingId">The building ID to exclude</param>
        /// <param name="includes">Optional navigation properties to include</param>
        /// <returns>List of locations with IsStock = true not in the specified building</returns>
        Task<List<Location>> GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null);
    }
}
