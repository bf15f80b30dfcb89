using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Shared.Client.Interfaces;
using Shared.Client.Proxies;
using Shared.Common;
using Shared.Interfaces;

namespace Shared.Client;

/// <summary>
/// The connection to the API server's hub (<see cref="IApiHub"/>), which keeps reconnecting when it drops.
/// </summary>
public class ApiClient : IApiClient, IAsyncDisposable
{
    /// <summary>
    /// The path the server maps its hub on.
    /// </summary>
    public const string HubPath = "/hubs/api";

    /// <summary>
    /// One delay serves two purposes: the wait between attempts in ConnectAsync and every
    /// automatic-reconnect delay. Changing it changes both.
    /// </summary>
    private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(2);

    private readonly HubConnection _connection;

    /// <summary>
    /// The connection is only built here; nothing is sent until ConnectAsync starts it.
    /// </summary>
    public ApiClient(IClientSettings settings)
    {
        _connection = new HubConnectionBuilder()
            .WithUrl($"http://{settings.ApiHost}:{settings.ApiPort}{HubPath}")
            .AddJsonProtocol(options => JsonOptions.Configure(options.PayloadSerializerOptions))
            .WithAutomaticReconnect(new RetryForeverPolicy())
            .Build();
        // Connected fires after every automatic reconnect as well, not only after ConnectAsync.
        // The new connection id passed to the event is ignored.
        _connection.Reconnected += async _ => await RaiseConnected();
        // The proxy is built once and bound to this connection. A call made while it is not
        // connected fails instead of waiting for a reconnect.
        Hub = _connection.ServerProxy<IApiHub>();
    }

    public IApiHub Hub { get; }

    /// <summary>
    /// This is false while the connection is starting, reconnecting or stopped.
    /// </summary>
    public bool IsConnected => _connection.State == HubConnectionState.Connected;

    public event Func<Task>? Connected;

    /// <summary>
    /// Connects to the hub, trying again until it answers or <paramref name="cancellationToken"/> is cancelled.
    /// </summary>
    public async Task ConnectAsync(CancellationToken cancellationToken = default)
    {
        // The loop ends only when StartAsync succeeds, or when cancellation throws out of
        // StartAsync or Task.Delay.
        while (true)
        {
            try
            {
                // Every failed start, for any reason, leads to another attempt after RetryDelay,
                // until the token is cancelled.
                await _connection.StartAsync(cancellationToken);
                break;
            }
            catch (Exception) when (!cancellationToken.IsCancellationRequested)
            {
                // The filter above lets exceptions through once the token is cancelled. A token
                // cancelled during this delay throws out of the loop as well.
                await Task.Delay(RetryDelay, cancellationToken);
            }
        }
        // This is reached only after a successful start, so Connected never fires for a failed
        // attempt.
        await RaiseConnected();
    }

    /// <summary>
    /// Hands the server's callbacks to <paramref name="client"/>; disposing the result ends it.
    /// </summary>
    public IDisposable RegisterClient(IApiHubClient client)
    {
        return _connection.ClientRegistration(client);
    }

    /// <summary>
    /// Handlers run one after another in subscription order, each awaited before the next. If one
    /// throws, the rest are skipped and the exception goes to ConnectAsync or to the Reconnected
    /// event. With no subscribers nothing runs.
    /// </summary>
    private async Task RaiseConnected()
    {
        foreach (var handler in Connected?.GetInvocationList().Cast<Func<Task>>() ?? [])
        {
            await handler();
        }
    }

    public async ValueTask DisposeAsync()
    {
        await _connection.DisposeAsync();
    }

    /// <summary>
    /// Returning a delay every time, never null, means automatic reconnect never gives up. The
    /// retry count and elapsed time in the context are ignored.
    /// </summary>
    private sealed class RetryForeverPolicy : IRetryPolicy
    {
        public TimeSpan? NextRetryDelay(RetryContext retryContext) => RetryDelay;
    }
}
