/*
 * Lists egg production systems, either all or those updated since a given DateTime; no writes are
 * declared.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggProductionSystemService
{
    Task<List<EggProductionSystem>> GetAllAsync(string[]? includes = null);
    Task<List<EggProductionSystem>> GetUpdatedSinceAsync(DateTime dateTime);
}
