/*
 * Base class for stored entities: a nullable id plus created and updated times.
 */
namespace Shared.Data.Common;

public abstract class BaseDBEntity
{
    public Guid? Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
