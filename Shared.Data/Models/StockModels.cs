/*
 * Result shapes for stock queries: a quantity per product and location, a movement tied to a
 * document with a date and optional location, and a balance per product, all with decimal
 * quantities.
 */
namespace Shared.Data.Models;

public class StockLevel
{
    public Guid ProductId { get; set; }
    public Guid LocationId { get; set; }
    public decimal Quantity { get; set; }
}

public class StockMovement
{
    public Guid DocumentId { get; set; }
    public DateTime Date { get; set; }
    public Guid? LocationId { get; set; }
    public decimal Quantity { get; set; }
}

public class StockBalance
{
    public Guid ProductId { get; set; }
    public decimal Quantity { get; set; }
}
