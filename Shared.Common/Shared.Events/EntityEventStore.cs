/*
 * Dispatches an event to the handlers registered for its runtime type and for each base type,
 * awaiting them one at a time in registration order. When the walk reaches EntityChangedEvent<T>,
 * it also dispatches a derived EntitiesChangedEvent<T> whose counts are one or zero.
 */
using System.Collections.Concurrent;
using Shared.Events.Interfaces;

namespace Shared.Events;

/// <summary>
/// Hands each raised event to the handlers registered for its type or a base type.
/// A single entity's created/updated/deleted event also reaches the handlers of EntitiesChangedEvent of that type.
/// </summary>
public class EntityEventStore : IEntityEventStore
{
    /// <summary>
    /// Handlers are keyed by exact event type, and each list is locked on itself because List is
    /// not thread-safe.
    /// </summary>
    private readonly ConcurrentDictionary<Type, List<Func<object, Task>>> _handlers = new();

    public void RegisterHandler<TEvent>(Func<TEvent, Task> handler) where TEvent : class
    {
        var handlers = _handlers.GetOrAdd(typeof(TEvent), _ => []);
        lock (handlers)
            handlers.Add(entityEvent => handler((TEvent)entityEvent));
    }

    public async Task Raise<TEvent>(TEvent entityEvent) where TEvent : class
    {
        // The walk goes up to object: an EntityUpdatedEvent<Lot> reaches the handlers of
        // EntityUpdatedEvent<Lot>, then EntityChangedEvent<Lot>, then EntitiesChangedEvent<Lot>(0,
        // 1, 0), then object.
        for (var type = entityEvent.GetType(); type != null; type = type.BaseType)
        {
            await Dispatch(type, entityEvent);

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(EntityChangedEvent<>))
            {
                var entityType = type.GetGenericArguments()[0];
                var changed = Activator.CreateInstance(typeof(EntitiesChangedEvent<>).MakeGenericType(entityType),
                    IsOf(entityEvent, typeof(EntityCreatedEvent<>)) ? 1 : 0,
                    IsOf(entityEvent, typeof(EntityUpdatedEvent<>)) ? 1 : 0,
                    IsOf(entityEvent, typeof(EntityDeletedEvent<>)) ? 1 : 0)!;
                await Dispatch(changed.GetType(), changed);
            }
        }
    }

    private static bool IsOf(object entityEvent, Type genericDefinition)
        => entityEvent.GetType().IsGenericType && entityEvent.GetType().GetGenericTypeDefinition() == genericDefinition;

    private async Task Dispatch(Type type, object entityEvent)
    {
        if (!_handlers.TryGetValue(type, out var handlers))
            return;

        List<Func<object, Task>> snapshot;
        lock (handlers)
            snapshot = [.. handlers];

        foreach (var handler in snapshot)
            await handler(entityEvent);
    }
}
