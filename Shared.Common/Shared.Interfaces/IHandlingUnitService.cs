/*
 * Reads handling units, optionally narrowed by a HandlingUnitFilter, by a set of ids, or by
 * changes since a DateTime. It also syncs a batch and resolves to a list of handling units.
 */
#nullable enable

using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IHandlingUnitService
{
    Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null);
    Task<List<HandlingUnit>> GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);
    Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null);

    Task<List<HandlingUnit>> SyncManyAsync(List<HandlingUnit> handlingUnits);
}
