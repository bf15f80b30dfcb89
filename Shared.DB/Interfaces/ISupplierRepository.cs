/*
 * Supplier data access, adding a lookup of one supplier by code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ISupplierRepository : IBaseEntityRepository<Supplier>
{
    Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null);
}
