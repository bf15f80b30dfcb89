/*
 * Handling unit type entity with code, name and an active flag.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class HandlingUnitType : BaseDBEntity
{
    /// <summary>
    /// A constant rather than a property, so it is shared by the class and not stored per row.
    /// </summary>
    public const string Pallet = "PAL";
    public bool Active { get; set; }
    public string? Code { get; set; }
    public string? Name { get; set; }
}
