namespace Shared.Events;

/// <summary>
/// One entity was created, updated or deleted.
/// </summary>
public abstract class EntityChangedEvent<T>
{
    public T Entity { get; }

    protected EntityChangedEvent(T entity)
    {
        Entity = entity;
    }
}

/// <summary>
/// EntityEventStore matches these three by exact generic definition. A further subclass still
/// produces an EntitiesChangedEvent, but with all counts 0.
/// </summary>
public class EntityCreatedEvent<T> : EntityChangedEvent<T>
{
    public EntityCreatedEvent(T entity) : base(entity) { }
}

public class EntityUpdatedEvent<T> : EntityChangedEvent<T>
{
    public EntityUpdatedEvent(T entity) : base(entity) { }
}

public class EntityDeletedEvent<T> : EntityChangedEvent<T>
{
    public EntityDeletedEvent(T entity) : base(entity) { }
}

/// <summary>
/// Entities of one type were created, updated or deleted.
/// </summary>
public class EntitiesChangedEvent<T>
{
    public int CreatedCount { get; }
    public int UpdatedCount { get; }
    public int DeletedCount { get; }

    /// <summary>
    /// deletedCount defaults to 0, so the (created, updated) pairs returned by the SaveMany calls
    /// fit in two arguments.
    /// </summary>
    public EntitiesChangedEvent(int createdCount, int updatedCount, int deletedCount = 0)
    {
        CreatedCount = createdCount;
        UpdatedCount = updatedCount;
        DeletedCount = deletedCount;
    }
}
