/*
 * Raising of entity events and registration of the handlers that receive them.
 */
namespace Shared.Events.Interfaces;

public interface IEntityEventStore
{
    Task Raise<TEvent>(TEvent entityEvent) where TEvent : class;
    void RegisterHandler<TEvent>(Func<TEvent, Task> handler) where TEvent : class;
}
