/*
 * User service that adds lookups by username and by pin code, plus a check for whether a pin code
 * is already taken by a different user.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class UserService : BaseDBEntityService<User>, IUserService
    {
        private readonly IUserRepository _userRepository;

        public UserService(
            AppDbContext dbContext,
            IUserRepository userRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, userRepository, entityEventStore)
        {
            _userRepository = userRepository;
        }

        public async Task<User?> FindByUsernameAsync(string username, string[]? includes = null)
        {
            return await _userRepository.FindByUsernameAsync(username, includes);
        }

        public async Task<User?> FindByPinCodeAsync(string pinCode, string[]? includes = null)
        {
            return await _userRepository.FindByPinCodeAsync(pinCode, includes);
        }

        /// <summary>
        /// Whether another user than userId already has the pin code
        /// </summary>
        public async Task<bool> PinCodeExistsAsync(string pinCode, Guid? userId)
        {
            var user = await _userRepository.FindByPinCodeAsync(pinCode);
            // Example: if the pin belongs to user A, passing A's id returns false, so a user keeps
            // their own pin. Passing B's id or null returns true. If no user has the pin, the
            // result is false.
            return user is not null && user.Id != userId;
        }
    }
}
