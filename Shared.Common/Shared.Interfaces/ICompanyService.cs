/*
 * Reads and updates one Company; GetAsync takes no key or filter.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ICompanyService
{
    Task<Company> GetAsync();
    Task<Company> UpdateAsync(Company company);
}
