using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Client.Wpf.Models;

/// <summary>
/// A component the production consumes: how much the products added need and how much is in stock.
/// </summary>
public partial class ProductionReplenishmentModel : ObservableObject
{
    [ObservableProperty]
    private Product product;

    [ObservableProperty]
    private double quantity;

    [ObservableProperty]
    private double stock;
}
