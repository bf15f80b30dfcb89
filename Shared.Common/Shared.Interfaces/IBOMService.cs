/*
 * Looks up BOMs by id, lists them all or by product id, and writes them. Add and update resolve to
 * a BOM, while delete resolves to a bool.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IBOMService
{
    Task<BOM> FindByIdAsync(Guid id, string[]? includes = null);
    Task<List<BOM>> GetAllAsync(string[]? includes = null);
    Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = null);
    Task<BOM> AddAsync(BOM bom);
    Task<BOM> UpdateAsync(BOM bom);
    Task<bool> DeleteAsync(BOM bom);
}
