/*
 * Holds a user's username and a PinCode, both as nullable strings.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class User : BaseDBEntity
{
    public string? PinCode { get; set; }
    public string? Username { get; set; }
}
