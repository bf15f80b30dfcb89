/*
 * Offers a login call that resolves to a string, and a call listing all terminals with optional
 * includes.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IAuthHub
{
    Task<string> Login(string username, string password);

    // Terminal
    Task<List<Terminal>> Terminal_GetAllAsync(string[]? includes = null);
}
