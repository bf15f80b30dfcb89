namespace Shared.Client.Managers;

/// <summary>
/// The terminal and the user the program runs for.
/// </summary>
public class SessionManager
{
    /// <summary>
    /// Both are null until something sets them.
    /// </summary>
    public Guid? TerminalId { get; set; }
    public Guid? UserId { get; set; }
}
