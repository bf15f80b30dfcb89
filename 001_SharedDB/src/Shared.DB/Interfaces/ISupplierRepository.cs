using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ISupplierRepository : IBaseEntityRepository<Supplier>
{
}
