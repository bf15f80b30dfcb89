/*
 * Location entity with address fields, a type id, an egg producer code and an optional parent
 * location.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class Location : BaseDBEntity
{
    public bool Active { get; set; }
    public string? Address { get; set; }
    public string? City { get; set; }
    public string? Code { get; set; }
    public Guid? CountryId { get; set; }
    public string? EggProducerCode { get; set; }
    public string? Name { get; set; }
    /// <summary>
    /// Parent points to another Location, so locations form a tree. A null ParentId means the
    /// location has no parent.
    /// </summary>
    public Location? Parent { get; set; }
    public Guid? ParentId { get; set; }
    public string? PostalCode { get; set; }
    /// <summary>
    /// Only an id, with no navigation to its LocationType.
    /// </summary>
    public Guid? TypeId { get; set; }
}
