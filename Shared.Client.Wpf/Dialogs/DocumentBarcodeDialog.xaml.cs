/*
 * Receives a transport document by its scanned barcode. On the button click it looks the document
 * up and refuses it when it is absent, is not of type GT, or already has a related document.
 * Otherwise it converts the document into a receipt, reports the new barcode and closes with a
 * true result. Any exception is shown as an error and leaves the dialog open.
 */
using System.Windows;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.DI.Infrastructure;
using Shared.Interfaces;

namespace Shared.Client.Wpf.Dialogs;

/// <summary>
/// Reads the barcode of a transport document (GT) and receives it: the document becomes a receipt (RM).
/// </summary>
public partial class DocumentBarcodeDialog : Window
{
    private readonly IDocumentService _documentService;
    private readonly IMessageDialogManager _messageDialogManager;

    public DocumentBarcodeDialog()
    {
        InitializeComponent();
        // ServiceLocator must have been initialised before the dialog is built, or these lookups
        // fail.
        _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
    }

    private async void Receive_Click(object sender, RoutedEventArgs e)
    {
        var barcode = BarcodeTextBox.Text.Trim();
        try
        {
            var document = await _documentService.FindByBarcodeAsync(barcode);
            if (document == null)
            {
                _messageDialogManager.Show($"Documento {barcode} não encontrado", "Erro", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                // Only the not-found case clears the box for a new scan; the other refusals keep
                // the barcode visible.
                BarcodeTextBox.Clear();
                return;
            }

            if (document.DocumentTypeCode != "GT")
            {
                _messageDialogManager.Show($"Documento {barcode} não é uma guia de transporte", "Erro", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return;
            }

            // Any document whose related document is this one counts as an earlier receipt, so a
            // GT can be received only once.
            if (await _documentService.FindByRelatedDocumentIdAsync(document.Id!.Value) != null)
            {
                _messageDialogManager.Show($"Documento {barcode} já foi recebido", "Erro", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return;
            }

            var receipt = await _documentService.ConvertGTtoRM(document.Id!.Value);
            _messageDialogManager.Show($"Documento {receipt.Barcode} criado", "Sucesso", MessageDialogButton.OK, MessageDialogIcon.Information);
            // Setting DialogResult closes the dialog and makes ShowDialog return true.
            DialogResult = true;
        }
        catch (Exception ex)
        {
            _messageDialogManager.Show(ex.Message, "Erro", MessageDialogButton.OK, MessageDialogIcon.Error);
        }
    }
}
