/*
 * Runs read-only inventory queries over the API hub: stock levels under an optional filter,
 * handling units in one location, a product's movement history and balance, and current stock for
 * a set of products. It keeps no state and raises no events, returning whatever the hub sends.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Models;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class InventoryService : IInventoryService
{
    readonly IApiClient _apiClient;

    public InventoryService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null)
    {
        return await _apiClient.Hub.Inventory_GetStockLevelsAsync(filter);
    }

    public async Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null)
    {
        return await _apiClient.Hub.Inventory_GetHandlingUnitsInLocationAsync(locationId, includes);
    }

    public async Task<List<StockMovement>> GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null)
    {
        return await _apiClient.Hub.Inventory_GetStockHistoryAsync(productId, filter);
    }

    public async Task<StockBalance> GetStockBalanceAsync(Guid productId)
    {
        return await _apiClient.Hub.Inventory_GetStockBalanceAsync(productId);
    }

    /// <summary>
    /// The whole id list goes to the hub in one call, and the result maps each product id to a
    /// double quantity.
    /// </summary>
    public async Task<Dictionary<Guid, double>> GetCurrentStockForProductsAsync(List<Guid> productIds)
    {
        return await _apiClient.Hub.Inventory_GetCurrentStockForProductsAsync(productIds);
    }
}
