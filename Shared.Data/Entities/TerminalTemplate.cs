/*
 * Holds a terminal template's name; TerminalTemplateScreen rows point to it by id.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class TerminalTemplate : BaseDBEntity
{
    public string? Name { get; set; }
}
