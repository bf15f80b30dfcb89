/*
 * Provides egg grader reads, including a nullable lookup by id, a full list, paging with optional
 * search and an updated-since list. It also declares add, update and delete, with delete resolving
 * to a bool.
 */
#nullable enable

using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEggGraderService
{
    Task<EggGrader?> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<EggGrader>> GetAllAsync(string[]? includes = null);

    Task<PaginatedResult<EggGrader>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        string[]? includes = null);

    Task<List<EggGrader>> GetUpdatedSinceAsync(DateTime dateTime);
    Task<EggGrader> AddAsync(EggGrader eggGrader);
    Task<EggGrader> UpdateAsync(EggGrader eggGrader);
    Task<bool> DeleteAsync(EggGrader eggGrader);
}
