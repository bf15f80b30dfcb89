/*
 * Handling unit entity with a counter, date, type id, label and location codes, and a series.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class HandlingUnit : BaseDBEntity
{
    public int Counter { get; set; }
    public DateTime Date { get; set; }
    public Guid? HandlingUnitTypeId { get; set; }
    public string? LabelCode { get; set; }
    public string? LocationCode { get; set; }
    /// <summary>
    /// The series is held three ways: as a navigation, as a copied code and as an id. Nothing here
    /// keeps SeriesCode in step with the linked series.
    /// </summary>
    public Series? Series { get; set; }
    public string? SeriesCode { get; set; }
    public Guid? SeriesId { get; set; }
}
