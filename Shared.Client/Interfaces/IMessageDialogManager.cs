/*
 * Shows a message with caption, buttons and icon, returning the user's choice.
 */
using Shared.Client.Enums;

namespace Shared.Client.Interfaces;

public interface IMessageDialogManager
{
    MessageDialogResult Show(string message, string caption, MessageDialogButton button = MessageDialogButton.OK, MessageDialogIcon icon = MessageDialogIcon.None);
}
