/*
 * Vehicle repository that hands the base repository its search fields, license plate and model,
 * and a default order of license plate ascending; both are set once in the constructor and used by
 * every search and ordered read.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBVehicleRepository : DBBaseEntityRepository<Vehicle>, IVehicleRepository
    {
        protected sealed override Expression<Func<Vehicle, object>>[] SearchFields { get; init; }

        public DBVehicleRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.LicensePlate, c => c.Model];
            DefaultOrder = [new OrderCriterion<Vehicle>(c => c.LicensePlate, SortDirection.Ascending)];
        }
    }
}
