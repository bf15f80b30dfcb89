using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductRepository : IBaseEntityRepository<Product>
{
}
