namespace Shared.Client.Proxies
{
    /// <summary>
    /// Marks the extension method that hands out the typed proxy of a server hub (HubConnectionExtensions.ServerProxy).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class HubServerProxyAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the extension method that registers the client callbacks of a hub (HubConnectionExtensions.ClientRegistration).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class HubClientProxyAttribute : Attribute
    {
    }
}
