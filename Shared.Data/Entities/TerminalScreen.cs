/*
 * Holds a terminal screen's code, name and an active flag.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class TerminalScreen : BaseDBEntity
{
    public string? Code { get; set; }
    public bool IsActive { get; set; }
    public string? Name { get; set; }
}
