/*
 * Declares the user contract: lookup by id, username or pin code, a pin code existence check, full
 * and changed-since lists, paging, positional navigation, and add, update, save and delete.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;


namespace Shared.Interfaces
{
    public interface IUserService
    {
        Task<User?> FindByIdAsync(Guid userId, string[]? includes = null);
        Task<User?> FindByUsernameAsync(string username, string[]? includes = null);
        /// <summary>
        /// FindByPinCodeAsync returns a nullable User, so a pin code with no match can yield null.
        /// </summary>
        Task<User?> FindByPinCodeAsync(string pinCode, string[]? includes = null);
        /// <summary>
        /// PinCodeExistsAsync requires userId on every call, even when it is null, because the
        /// nullable Guid parameter has no default.
        /// </summary>
        Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId);
        Task<List<User>> GetUpdatedSinceAsync(DateTime dateTime);
        Task<List<User>> GetAllAsync(string[]? includes = null);
        Task<PaginatedResult<User>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);
        Task<User?> GetFirstAsync(List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null);
        Task<User?> GetLastAsync(List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null);
        Task<User?> GetNextAsync(Guid currentId, List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null);
        Task<User?> GetPreviousAsync(Guid currentId, List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null);
        Task<User> AddAsync(User user);
        Task<User> UpdateAsync(User user);
        Task<User> SaveAsync(User user);
        Task<bool> DeleteAsync(User user);
    }
}
