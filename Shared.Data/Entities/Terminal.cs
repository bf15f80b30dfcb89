/*
 * Holds a terminal's code, name and active flag, the printer and report names for labels and for
 * documents, and ids for its location, series and template.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Terminal : BaseDBEntity
{
    public bool Active { get; set; }
    public string? Code { get; set; }
    public string? DocumentPrinter { get; set; }
    public string? DocumentReport { get; set; }
    public string? LabelPrinter { get; set; }
    public string? LabelReport { get; set; }
    public Guid? LocationId { get; set; }
    public string? Name { get; set; }
    public Guid? SeriesId { get; set; }
    public Guid? TerminalTemplateId { get; set; }
}
