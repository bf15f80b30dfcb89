/*
 * Chooses a supplier. On load and at each search click it lists the first page of up to PageSize
 * suppliers matching the search text. On OK it keeps the selected supplier in Result and closes
 * with true, or warns when nothing is selected.
 */
using System.Windows;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Interfaces;

namespace Shared.Client.Wpf.Dialogs;

/// <summary>
/// Searches the suppliers by the typed text; <see cref="Result"/> is the one chosen when OK closes it.
/// </summary>
public partial class SupplierSearchDialog : Window
{
    private const int PageSize = 50;

    private readonly ISupplierService _supplierService;
    private readonly IMessageDialogManager _messageDialogManager;

    public Supplier? Result { get; private set; }

    public SupplierSearchDialog()
    {
        InitializeComponent();
        _supplierService = ServiceLocator.GetRequiredService<ISupplierService>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
        // The first search waits for Loaded, so the list box exists; it uses the box's initial
        // text.
        Loaded += async (sender, args) => await SearchAsync();
    }

    private async Task SearchAsync()
    {
        // Only page 1 is fetched, so a search matching more than 50 suppliers shows just the first
        // 50.
        var page = await _supplierService.GetPaginatedAsync(1, PageSize, SearchTextBox.Text);
        SuppliersListBox.ItemsSource = page.Items;
    }

    private async void Search_Click(object sender, RoutedEventArgs e)
    {
        await SearchAsync();
    }

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        if (SuppliersListBox.SelectedItem is not Supplier supplier)
        {
            _messageDialogManager.Show("Selecione um fornecedor", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            return;
        }

        Result = supplier;
        DialogResult = true;
    }
}
