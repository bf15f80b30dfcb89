/*
 * Exposes two generated async commands, each creating a new dialog per call and completing once
 * ShowDialog returns.
 */
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Shared.Client.Wpf.Dialogs;

namespace Shared.Client.Wpf.ViewModels;

// Generates: IAsyncRelayCommand ReadBarcodeCommand { get; }, IAsyncRelayCommand ReadQRCommand
public partial class TransportReceiptViewModel : ObservableObject
{
    public TransportReceiptViewModel() { }

    [RelayCommand]
    public async Task ReadBarcode()
    {
        DocumentBarcodeDialog dlg = new();
        dlg.ShowDialog();
        // Awaiting an already completed task never yields, so the whole body runs synchronously.
        await Task.CompletedTask;
    }

    [RelayCommand]
    public async Task ReadQR()
    {
        DocumentIntegrationDialog dlg = new();
        dlg.ShowDialog();
        await Task.CompletedTask;
    }
}
