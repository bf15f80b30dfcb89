using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductHandlingUnitTypeMappingRepository : IBaseEntityRepository<ProductHandlingUnitTypeMapping>
{
}
