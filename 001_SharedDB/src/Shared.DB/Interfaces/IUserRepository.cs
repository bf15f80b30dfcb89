using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IUserRepository : IBaseEntityRepository<User>
{
}
