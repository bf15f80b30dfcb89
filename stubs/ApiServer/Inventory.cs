// Stand-in for the central API server (not this product's code): stock worked out from the document line allocations.
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.DB.Interfaces;

namespace ApiServer;

/// <summary>
/// Each allocation moves its base quantity into its destination location / handling unit and out of its origin ones
/// </summary>
public class Inventory
{
    private readonly IDocumentLineAllocationRepository _allocationRepository;
    private readonly IHandlingUnitRepository _handlingUnitRepository;

    public Inventory(IDocumentLineAllocationRepository allocationRepository, IHandlingUnitRepository handlingUnitRepository)
    {
        _allocationRepository = allocationRepository;
        _handlingUnitRepository = handlingUnitRepository;
    }

    private record Movement(Guid ProductId, Guid? LocationId, Guid? HandlingUnitId, Guid DocumentId, DateTime Date, double Quantity);

    private async Task<List<Movement>> GetMovementsAsync(Guid? productId = null)
    {
        var allocations = await _allocationRepository.GetAllAsync([nameof(DocumentLineAllocation.Document)]);
        return allocations
            .Where(a => a.ProductId.HasValue && (productId is null || a.ProductId == productId))
            .SelectMany(a => new[]
            {
                new Movement(a.ProductId!.Value, a.DestinationLocationId, a.DestinationHandlingUnitId, a.DocumentId!.Value, a.Document!.Date, a.BaseQuantity),
                new Movement(a.ProductId!.Value, a.OriginLocationId, a.OriginHandlingUnitId, a.DocumentId!.Value, a.Document!.Date, -a.BaseQuantity)
            })
            .Where(m => m.LocationId.HasValue || m.HandlingUnitId.HasValue)
            .ToList();
    }

    public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null)
    {
        return (await GetMovementsAsync(filter?.ProductId))
            .Where(m => m.LocationId.HasValue && (filter?.LocationId is null || m.LocationId == filter.LocationId))
            .GroupBy(m => (m.ProductId, LocationId: m.LocationId!.Value))
            .Select(g => new StockLevel { ProductId = g.Key.ProductId, LocationId = g.Key.LocationId, Quantity = (decimal)g.Sum(m => m.Quantity) })
            .Where(s => s.Quantity != 0)
            .ToList();
    }

    /// <summary>
    /// The handling units that hold more in <paramref name="locationId"/> than has left it
    /// </summary>
    public async Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null)
    {
        var ids = (await GetMovementsAsync())
            .Where(m => m.HandlingUnitId.HasValue && m.LocationId == locationId)
            .GroupBy(m => m.HandlingUnitId!.Value)
            .Where(g => g.Sum(m => m.Quantity) > 0)
            .Select(g => g.Key);
        return await _handlingUnitRepository.GetByIdsAsync(ids, includes);
    }

    public async Task<List<StockMovement>> GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null)
    {
        return (await GetMovementsAsync(productId))
            .Where(m => m.LocationId.HasValue
                        && (filter?.LocationId is null || m.LocationId == filter.LocationId)
                        && (filter?.From is null || m.Date >= filter.From)
                        && (filter?.To is null || m.Date <= filter.To))
            .OrderBy(m => m.Date)
            .Select(m => new StockMovement { DocumentId = m.DocumentId, Date = m.Date, LocationId = m.LocationId, Quantity = (decimal)m.Quantity })
            .ToList();
    }

    public async Task<StockBalance> GetStockBalanceAsync(Guid productId)
    {
        var movements = await GetMovementsAsync(productId);
        return new StockBalance { ProductId = productId, Quantity = (decimal)movements.Where(m => m.LocationId.HasValue).Sum(m => m.Quantity) };
    }

    public async Task<Dictionary<Guid, double>> GetCurrentStockForProductsAsync(List<Guid> productIds)
    {
        var movements = await GetMovementsAsync();
        return productIds.Distinct().ToDictionary(id => id,
            id => movements.Where(m => m.ProductId == id && m.LocationId.HasValue).Sum(m => m.Quantity));
    }
}
