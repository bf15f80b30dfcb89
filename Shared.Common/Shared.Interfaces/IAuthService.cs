/*
 * Both login calls resolve to a nullable user-and-password pair, so null is a possible result.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IAuthService
{
    Task<(User user, string password)?> Login(string username, string password);
    Task<(User user, string password)?> LoginWithPinCode(string pinCode);
}
