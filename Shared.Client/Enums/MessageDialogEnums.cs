/*
 * Options and outcomes of a message dialog, free of any UI library's types.
 */
namespace Shared.Client.Enums;

public enum MessageDialogButton
{
    OK,
    YesNo
}

public enum MessageDialogIcon
{
    None,
    Information,
    Question,
    Exclamation,
    Error
}

public enum MessageDialogResult
{
    None,
    OK,
    Yes,
    No
}
