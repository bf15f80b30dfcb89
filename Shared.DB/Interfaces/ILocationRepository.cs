/*
 * Location data access, adding lists of the locations with stock and of those with egg production.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ILocationRepository : IBaseEntityRepository<Location>
{
    Task<List<Location>> GetWithStockAsync(string[]? includes = null);
    Task<List<Location>> GetWithEggProductionAsync(string[]? includes = null);
}
