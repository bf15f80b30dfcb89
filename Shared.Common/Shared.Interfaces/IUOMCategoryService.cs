/*
 * Declares reads for UOM categories: the full list and records changed since a given time.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IUOMCategoryService
    {
        Task<List<UOMCategory>> GetAllAsync(string[]? includes = null);
        Task<List<UOMCategory>> GetUpdatedSinceAsync(DateTime dateTime);
    }
}
