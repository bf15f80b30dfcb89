/*
 * Egg grader machine entity with its type id, location id, machine number, name, and import and
 * export paths.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class EggGrader : BaseDBEntity
{
    public Guid? EggGraderTypeId { get; set; }
    public string? ExportPath { get; set; }
    public string? ImportPath { get; set; }
    public Guid? LocationId { get; set; }
    /// <summary>
    /// An unsigned 64-bit number, so it cannot be negative.
    /// </summary>
    public ulong MachineNumber { get; set; }
    public string? Name { get; set; }
}
