/*
 * Covers reads and writes for EggGraderProductionSystemMapping records. Reads are a nullable
 * lookup by id and lists of all mappings, of those for one egg grader id, and of those updated
 * since a DateTime. Add and update resolve to the mapping, while delete resolves to a bool.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderProductionSystemMappingService
{
    Task<EggGraderProductionSystemMapping?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<EggGraderProductionSystemMapping>> GetAllAsync(string[]? includes = null);
    Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
    Task<List<EggGraderProductionSystemMapping>> GetUpdatedSinceAsync(DateTime dateTime);
    Task<EggGraderProductionSystemMapping> AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
    Task<EggGraderProductionSystemMapping> UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
    Task<bool> DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);
}
