using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ITerminalRepository : IBaseEntityRepository<Terminal>
{
}
