using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;

namespace Shared.Interfaces
{
    /// <summary>
    /// Interface for inventory management service
    /// </summary>
    public interface IInventoryService
    {
        /// <summary>
        /// Gets stock levels with optional filtering
        /// </summary>
        Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null);
        
        /// <summary>
        /// Gets all handling units in a specific location
        /// </summary>
        Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null);
        
        /// <summary>
        /// Gets stock movement history for a product
        /// </summary>
        Task<List<StockMovement>> GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null);
        
        /// <summary>
        /// Calculates the current stock balance for a product
        /// </summary>
        Task<StockBalance> GetStockBalanceAsync(Guid productId);
        
        /// <summary>
        /// Gets current stock levels for multiple products
        /// </summary>
        Task<Dictionary<Guid, double>> GetCurrentStockForProductsAsync(List<Guid> productIds);
    }
}
