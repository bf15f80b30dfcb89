/*
 * Adds a product to a production run. On load it fetches every product with its type and UOM, plus
 * every BOM. It offers only products that have a BOM and either no egg production system or the
 * one passed in. On OK it checks the choice and the comma-separated zones, loads the lines of the
 * product's BOM, builds Result from the cached products and closes with true.
 */
using System.Windows;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.Client.Wpf.Models;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.DI.Infrastructure;
using Shared.Interfaces;

namespace Shared.Client.Wpf.Windows;

/// <summary>
/// Chooses a product that has a BOM (of the egg production system, or of none) and the grader zones that produce it.
/// <see cref="Result"/> carries the product, the zones and the BOM lines with their products when OK closes it.
/// </summary>
public partial class ProductionAddProductWindow : Window
{
    private readonly IProductService _productService;
    private readonly IBOMRepository _bomRepository;
    private readonly IBOMLineRepository _bomLineRepository;
    private readonly IMessageDialogManager _messageDialogManager;
    /// <summary>
    /// When null, only products without a system are offered, since the second filter then compares
    /// against a null Id.
    /// </summary>
    private readonly EggProductionSystem? _eggProductionSystem;

    /// <summary>
    /// Both are filled by LoadAsync and read again by Ok_Click; _products also supplies each BOM
    /// line's product.
    /// </summary>
    private List<Product> _products = [];
    private List<BOM> _boms = [];

    public ProductionProductModel? Result { get; private set; }

    public ProductionAddProductWindow(EggProductionSystem? eggProductionSystem)
    {
        InitializeComponent();
        _productService = ServiceLocator.GetRequiredService<IProductService>();
        _bomRepository = ServiceLocator.GetRequiredService<IBOMRepository>();
        _bomLineRepository = ServiceLocator.GetRequiredService<IBOMLineRepository>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
        _eggProductionSystem = eggProductionSystem;
        Loaded += async (sender, args) => await LoadAsync();
    }

    private async Task LoadAsync()
    {
        // ProductType and UOM are included so that the products placed in Result carry them.
        _products = await _productService.GetAllAsync([nameof(Product.ProductType), nameof(Product.UOM)]);
        _boms = await _bomRepository.GetAllAsync();

        ProductsComboBox.ItemsSource = _products
            .Where(p => _boms.Any(b => b.ProductId == p.Id))
            .Where(p => p.EggProductionSystemId == null || p.EggProductionSystemId == _eggProductionSystem?.Id)
            .ToList();
    }

    private async void Ok_Click(object sender, RoutedEventArgs e)
    {
        if (ProductsComboBox.SelectedItem is not Product product)
        {
            _messageDialogManager.Show("Produto vazio ou inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            return;
        }

        // For example " A1, B2,,A1 " gives [A1, B2]: entries are trimmed, empty ones dropped and
        // duplicates removed in first-seen order.
        var zones = ZonesTextBox.Text
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Distinct()
            .ToList();
        if (zones.Count == 0)
        {
            _messageDialogManager.Show("Zonas vazias ou inválidas", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            return;
        }

        // A BOM is always found because the combo box lists only products that have one; with
        // several BOMs, the first in the repository's order is used.
        var bom = _boms.First(b => b.ProductId == product.Id);
        var bomLines = await _bomLineRepository.GetByBOMIdAsync(bom.Id!.Value);

        // Each line's product comes from the list loaded at start, so it carries its type and UOM;
        // First throws when that product is not in the list.
        Result = new ProductionProductModel
        {
            Product = product,
            Zones = zones,
            BOM = new ProductionBOMModel
            {
                Lines = [.. bomLines.Select(l => new ProductionBOMLineModel
                {
                    Product = _products.First(p => p.Id == l.ProductId),
                    ProductQuantity = l.ProductQuantity
                })]
            }
        };
        DialogResult = true;
    }
}
