/*
 * Vehicle data access with only the shared repository operations.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IVehicleRepository : IBaseEntityRepository<Vehicle>
{
}
