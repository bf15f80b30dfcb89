/*
 * Employee entity with code, name, work email, an active flag and an optional link to a user id.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Employee : BaseDBEntity
{
    public string? Code { get; set; }
    public bool IsActive { get; set; }
    public string? Name { get; set; }
    public Guid? UserId { get; set; }
    public string? WorkEmail { get; set; }
}
