/*
 * Reads egg grader types: one by id (possibly null), all of them, or those updated since a
 * DateTime.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderTypeService
{
    Task<EggGraderType?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<EggGraderType>> GetAllAsync(string[]? includes = null);
    Task<List<EggGraderType>> GetUpdatedSinceAsync(DateTime dateTime);
}
