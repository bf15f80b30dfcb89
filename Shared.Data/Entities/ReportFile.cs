/*
 * Holds a report file as a path plus its raw byte content.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class ReportFile : BaseDBEntity
{
    public byte[]? Content { get; set; }
    public string? Path { get; set; }
}
