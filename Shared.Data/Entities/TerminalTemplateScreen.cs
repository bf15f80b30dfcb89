/*
 * Places a terminal screen in a terminal template, with SortOrder giving its position.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class TerminalTemplateScreen : BaseDBEntity
{
    public int SortOrder { get; set; }
    public Guid? TerminalScreenId { get; set; }
    public Guid? TerminalTemplateId { get; set; }
}
