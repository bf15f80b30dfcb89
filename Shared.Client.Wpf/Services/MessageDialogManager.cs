using System.Windows;
using Shared.Client.Enums;
using Shared.Client.Interfaces;

namespace Shared.Client.Wpf.Services;

/// <summary>
/// Shows messages in a WPF MessageBox, on the calling thread.
/// </summary>
public class MessageDialogManager : IMessageDialogManager
{
    public MessageDialogResult Show(string message, string caption, MessageDialogButton button = MessageDialogButton.OK, MessageDialogIcon icon = MessageDialogIcon.None)
    {
        // Only YesNo shows Yes/No; any other button value shows OK.
        var messageBoxButton = button == MessageDialogButton.YesNo ? MessageBoxButton.YesNo : MessageBoxButton.OK;
        // Icons without a match show no image.
        var messageBoxImage = icon switch
        {
            MessageDialogIcon.Information => MessageBoxImage.Information,
            MessageDialogIcon.Question => MessageBoxImage.Question,
            MessageDialogIcon.Exclamation => MessageBoxImage.Exclamation,
            MessageDialogIcon.Error => MessageBoxImage.Error,
            _ => MessageBoxImage.None
        };

        // Shown on the calling thread: waiting for the dispatcher would hang a UI thread that waits for this call
        var result = MessageBox.Show(message, caption, messageBoxButton, messageBoxImage);

        // Any other box result, such as Cancel, is reported as None.
        return result switch
        {
            MessageBoxResult.OK => MessageDialogResult.OK,
            MessageBoxResult.Yes => MessageDialogResult.Yes,
            MessageBoxResult.No => MessageDialogResult.No,
            _ => MessageDialogResult.None
        };
    }
}
