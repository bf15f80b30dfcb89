/*
 * Lists countries or looks one up by iso2, and the lookup may resolve to null.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ICountryService
{
    Task<List<Country>> GetAllAsync(string[]? includes = null);
    Task<Country?> FindByIso2Async(string iso2, string[]? includes = null);
}
