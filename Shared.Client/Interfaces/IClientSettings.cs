namespace Shared.Client.Interfaces;

/// <summary>
/// Where the client finds the API server's hub.
/// </summary>
public interface IClientSettings
{
    /// <summary>
    /// ApiHost and ApiPort are combined into an http URL that ends with the hub path.
    /// </summary>
    string ApiHost { get; }
    int ApiPort { get; }
}
