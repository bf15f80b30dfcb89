/*
 * Document line that links to its document, product, unit and an optional origin line, and holds
 * ordered and actual quantities plus copied product and unit text.
 */
using Shared.Data.Common;

namespace Shared.Data.Entities;

public class DocumentLine : BaseDBEntity
{
    /// <summary>
    /// BaseQuantity, Quantity and UOMFactor are separate settable properties. This class does not
    /// derive any one of them from the others.
    /// </summary>
    public double BaseQuantity { get; set; }
    public string? Description { get; set; }
    public Document? Document { get; set; }
    public Guid? DocumentId { get; set; }
    /// <summary>
    /// Starts as an empty list, so a new line has its allocations collection non-null.
    /// </summary>
    public List<DocumentLineAllocation> DocumentLineAllocations { get; set; } = [];
    public int LineNumber { get; set; }
    public string? LineType { get; set; }
    public double OrderedBaseQuantity { get; set; }
    public double OrderedQuantity { get; set; }
    /// <summary>
    /// Points to another DocumentLine, so lines can chain back to the line they came from.
    /// </summary>
    public DocumentLine? OriginDocumentLine { get; set; }
    public Guid? OriginDocumentLineId { get; set; }
    public Product? Product { get; set; }
    public Guid? ProductId { get; set; }
    public string? ProductReference { get; set; }
    public double Quantity { get; set; }
    public UOM? UOM { get; set; }
    public string? UOMAbbreviation { get; set; }
    public double UOMFactor { get; set; }
    public Guid? UOMId { get; set; }
    public string? UOMName { get; set; }
}
