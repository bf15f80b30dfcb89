using System.Windows;

namespace Shared.Client.Wpf.Helper;

public static class UIThreadHelper
{
    /// <summary>
    /// Runs the action on the UI thread (at once when already on it) and waits until it has finished.
    /// </summary>
    public static async Task RunOnUIThreadAsync(Func<Task> action)
    {
        // Without a WPF application, the action runs inline.
        var dispatcher = Application.Current?.Dispatcher;
        if (dispatcher == null || dispatcher.CheckAccess())
        {
            await action();
            return;
        }

        // InvokeAsync returns an operation wrapping the task. The first await yields the task, and
        // the second waits for the action itself to finish.
        await await dispatcher.InvokeAsync(action);
    }
}
