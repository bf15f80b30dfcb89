/*
 * Turns a document entity into a read-only tree for reports: the header, its lines sorted by line
 * number, and each line's allocations. Each text value prefers the field of the loaded navigation
 * and falls back to the copy kept on the entity. That way a document whose related rows were not
 * loaded still prints its names. The values are copied in the constructors, and the line and
 * allocation lists are new lists.
 */
using Shared.Data.Entities;

namespace Shared.Client.Models;

/// <summary>
/// What a report prints of a document: its header, its lines and each line's allocations (the pallet labels).
/// Values come from the loaded navigations, else from the names the document keeps.
/// </summary>
public class DocumentModel
{
    public DocumentModel(Document document)
    {
        Id = document.Id;
        Number = document.Number;
        Barcode = document.Barcode;
        Date = document.Date;
        LayDate = document.LayDate;
        // For example, with DocumentType loaded and its Code "GT", that code wins over
        // DocumentTypeCode; without the navigation DocumentTypeCode is used, and both null give
        // null.
        DocumentTypeCode = document.DocumentType?.Code ?? document.DocumentTypeCode;
        DocumentTypeDescription = document.DocumentType?.Description ?? document.DocumentTypeDescription;
        SeriesCode = document.Series?.Code ?? document.SeriesCode;
        OriginLocationName = document.OriginLocation?.Name ?? document.OriginLocationName;
        DestinationLocationName = document.DestinationLocation?.Name ?? document.DestinationLocationName;
        DriverName = document.Driver?.Name ?? document.DriverName;
        VehicleLicensePlate = document.Vehicle?.LicensePlate ?? document.VehicleLicensePlate;
        SupplierName = document.Supplier?.Name ?? document.SupplierName;
        CustomerName = document.Customer?.Name ?? document.CustomerName;
        // Only the kept name is used; no navigation is consulted for the creating employee.
        CreatedByEmployeeName = document.CreatedByEmployeeName;
        // A null DocumentLines throws here; the sort makes report lines follow LineNumber whatever
        // order they were loaded in.
        Lines = document.DocumentLines.OrderBy(l => l.LineNumber).Select(l => new DocumentLineModel(l)).ToList();
    }

    public Guid? Id { get; }
    public int Number { get; }
    public string? Barcode { get; }
    public DateTime Date { get; }
    public DateTime? LayDate { get; }
    public string? DocumentTypeCode { get; }
    public string? DocumentTypeDescription { get; }
    public string? SeriesCode { get; }
    public string? OriginLocationName { get; }
    public string? DestinationLocationName { get; }
    public string? DriverName { get; }
    public string? VehicleLicensePlate { get; }
    public string? SupplierName { get; }
    public string? CustomerName { get; }
    public string? CreatedByEmployeeName { get; }
    public List<DocumentLineModel> Lines { get; }
}

public class DocumentLineModel
{
    public DocumentLineModel(DocumentLine line)
    {
        LineNumber = line.LineNumber;
        ProductReference = line.Product?.Reference ?? line.ProductReference;
        // The name falls back to the line's Description, not to a kept product name.
        ProductName = line.Product?.Name ?? line.Description;
        Quantity = line.Quantity;
        UOMAbbreviation = line.UOM?.Abbreviation ?? line.UOMAbbreviation;
        // Allocations keep their loaded order and are not sorted.
        Allocations = line.DocumentLineAllocations.Select(a => new DocumentLineAllocationModel(a)).ToList();
    }

    public int LineNumber { get; }
    public string? ProductReference { get; }
    public string? ProductName { get; }
    public double Quantity { get; }
    public string? UOMAbbreviation { get; }
    public List<DocumentLineAllocationModel> Allocations { get; }
}

public class DocumentLineAllocationModel
{
    public DocumentLineAllocationModel(DocumentLineAllocation allocation)
    {
        // Label code, lot code and product name have no fallback, so they stay null unless their
        // navigations are loaded; only the UOM abbreviation falls back.
        HandlingUnitLabelCode = allocation.DestinationHandlingUnit?.LabelCode;
        LotCode = allocation.Lot?.Code;
        ProductName = allocation.Product?.Name;
        Quantity = allocation.Quantity;
        UOMAbbreviation = allocation.UOM?.Abbreviation ?? allocation.UOMAbbreviation;
        LayDate = allocation.LayDate;
    }

    public string? HandlingUnitLabelCode { get; }
    public string? LotCode { get; }
    public string? ProductName { get; }
    public double Quantity { get; }
    public string? UOMAbbreviation { get; }
    public DateTime? LayDate { get; }
}
