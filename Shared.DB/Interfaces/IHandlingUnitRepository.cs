/*
 * Handling unit data access, with an optional filter on its listing and change queries, and the
 * last counter used for a series, location and date.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface IHandlingUnitRepository : IBaseEntityRepository<HandlingUnit>
{
    Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null);
    Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null);
    Task<int> GetLastCounterAsync(Series series, Location location, DateTime date);
}
