using System.Windows;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Interfaces;

namespace Shared.Client.Wpf.Dialogs;

/// <summary>
/// Edits a line of a supplier receipt (or a new one when given null): product, unit and quantity.
/// <see cref="Result"/> is the line, changed in place, when OK closes it.
/// </summary>
public partial class SupplierReceiptDetailDialog : Window
{
    private readonly IProductService _productService;
    private readonly IUOMService _uomService;
    private readonly IMessageDialogManager _messageDialogManager;
    /// <summary>
    /// Null means OK creates a new line instead of changing an existing one.
    /// </summary>
    private readonly DocumentLine? _documentLine;

    public DocumentLine? Result { get; private set; }

    public SupplierReceiptDetailDialog(DocumentLine? documentLine)
    {
        InitializeComponent();
        _productService = ServiceLocator.GetRequiredService<IProductService>();
        _uomService = ServiceLocator.GetRequiredService<IUOMService>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
        _documentLine = documentLine;
        // Loading waits for Loaded, so the combo boxes exist when their sources are set.
        Loaded += async (sender, args) => await LoadAsync();
    }

    private async Task LoadAsync()
    {
        var products = await _productService.GetAllAsync();
        var uoms = await _uomService.GetAllAsync();
        ProductsComboBox.ItemsSource = products;
        UOMsComboBox.ItemsSource = uoms;

        if (_documentLine == null)
            return;

        // Matched by Id, since the lists are freshly loaded instances. A product or unit no longer
        // listed leaves nothing selected, and OK then refuses.
        ProductsComboBox.SelectedItem = products.FirstOrDefault(p => p.Id == _documentLine.ProductId);
        UOMsComboBox.SelectedItem = uoms.FirstOrDefault(u => u.Id == _documentLine.UOMId);
        // Written and later parsed with the current culture, so the shown quantity parses back to
        // the same value.
        QuantityTextBox.Text = _documentLine.Quantity.ToString();
    }

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        if (ProductsComboBox.SelectedItem is not Product product)
        {
            _messageDialogManager.Show("Produto vazio ou inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            return;
        }

        if (UOMsComboBox.SelectedItem is not UOM uom)
        {
            _messageDialogManager.Show("Unidade vazia ou inválida", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            return;
        }

        // Zero, negative and unparsable quantities are refused. Parsing follows the current
        // culture's decimal separator.
        if (!double.TryParse(QuantityTextBox.Text, out var quantity) || quantity <= 0)
        {
            _messageDialogManager.Show("Quantidade inválida", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            return;
        }

        // An existing line is changed in place only here, after every check has passed. Cancel
        // leaves it untouched.
        var documentLine = _documentLine ?? new DocumentLine();
        // Both the navigation and its key are set, so they cannot disagree.
        documentLine.Product = product;
        documentLine.ProductId = product.Id;
        documentLine.UOM = uom;
        documentLine.UOMId = uom.Id;
        documentLine.Quantity = quantity;

        Result = documentLine;
        DialogResult = true;
    }
}
