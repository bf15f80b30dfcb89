using Shared.Interfaces;

namespace Shared.Client.Interfaces;

public interface IApiClient
{
    IApiHub Hub { get; }
    /// <summary>
    /// This is false while the connection is starting, reconnecting or stopped.
    /// </summary>
    bool IsConnected { get; }

    /// <summary>
    /// Raised when the connection to the hub is made and each time it is made again.
    /// </summary>
    event Func<Task>? Connected;
}
