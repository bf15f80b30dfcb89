/*
 * Declares the asynchronous contract for reading and writing Vehicle records: lookups by Guid or
 * licence-plate string, full, paged and changed-since lists, ordered navigation, and single or
 * bulk writes. Most reads take optional include names.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;
    public interface IVehicleService
    {
        Task<Vehicle> FindByIdAsync(Guid id, string[]? includes = null);
        Task<Vehicle> FindByLicensePlateAsync(string licensePlate, string[]? includes = null);
        Task<List<Vehicle>> GetAllAsync(string[]? includes = null);
        /// <summary>
        /// The result type wraps one page, chosen by page number and size and an optional search
        /// string.
        /// </summary>
        Task<PaginatedResult<Vehicle>> GetPaginatedAsync(
         int pageNumber,
         int pageSize,
         string? search = null,
         string[]? includeProperties = null);
        Task<List<Vehicle>> GetUpdatedSinceAsync(DateTime dateTime);
        /// <summary>
        /// These four return a nullable Vehicle, unlike the two finders, and take an optional list
        /// of order criteria.
        /// </summary>
        Task<Vehicle?> GetFirstAsync(List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
        Task<Vehicle?> GetLastAsync(List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
        /// <summary>
        /// Next and previous are found relative to the record whose id is currentId.
        /// </summary>
        Task<Vehicle?> GetNextAsync(Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
        Task<Vehicle?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null);
        Task<Vehicle> AddAsync(Vehicle vehicle);
        Task<Vehicle> UpdateAsync(Vehicle vehicle);
        Task<Vehicle> SaveAsync(Vehicle vehicle);
        Task<bool> DeleteAsync(Vehicle vehicle);
         /// <summary>
         /// The tuple reports separate add and update counts.
         /// </summary>
         Task<(int addCount, int updateCount)> SaveManyAsync(List<Vehicle> vehicles);
}
