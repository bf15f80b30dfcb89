using Microsoft.Extensions.DependencyInjection;

namespace Shared.DI.Infrastructure;

/// <summary>
/// The program's service provider for the classes that the program does not construct itself (windows, view models).
/// </summary>
public static class ServiceLocator
{
    private static IServiceProvider? _serviceProvider;

    /// <summary>
    /// Set once by the program when its services are built.
    /// </summary>
    public static void Initialize(IServiceProvider serviceProvider)
    {
        // Replaces any earlier provider. This must run before any GetRequiredService call.
        _serviceProvider = serviceProvider;
    }

    public static T GetRequiredService<T>() where T : notnull
    {
        // Before Initialize the provider is null and this throws NullReferenceException. An
        // unregistered T throws InvalidOperationException.
        return _serviceProvider!.GetRequiredService<T>();
    }
}
