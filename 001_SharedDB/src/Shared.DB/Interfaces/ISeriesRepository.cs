using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ISeriesRepository : IBaseEntityRepository<Series>
{
}
