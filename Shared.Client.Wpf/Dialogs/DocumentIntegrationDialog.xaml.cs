/*
 * Integrates documents carried in QR codes. Each non-blank, trimmed line of the text box is parsed
 * as one part. The parts are joined, decoded into documents and synced into the database in one
 * call. A parse, missing-part or sync error is shown and leaves the dialog open; success reports
 * the count and closes with true.
 */
using System.Windows;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.DI.Infrastructure;
using Shared.Interfaces;
using Shared.QR;

namespace Shared.Client.Wpf.Dialogs;

/// <summary>
/// Reads the QR codes printed with a document, rebuilds the documents they carry and syncs them into the database.
/// </summary>
public partial class DocumentIntegrationDialog : Window
{
    private readonly IDocumentService _documentService;
    private readonly IMessageDialogManager _messageDialogManager;

    public DocumentIntegrationDialog()
    {
        InitializeComponent();
        _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
    }

    private async void Integrate_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // Parts are parsed lazily, when DeserializeDocuments enumerates them, so a bad line
            // throws inside that call and is caught below.
            var parts = PartsTextBox.Text
                .Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(QRCodePart.Parse);
            var documents = new DocumentQRService().DeserializeDocuments(parts);
            var synced = await _documentService.SyncManyAsync(documents);

            _messageDialogManager.Show($"{synced.Count} documento(s) integrado(s)", "Sucesso", MessageDialogButton.OK, MessageDialogIcon.Information);
            DialogResult = true;
        }
        catch (Exception ex)
        {
            _messageDialogManager.Show(ex.Message, "Erro", MessageDialogButton.OK, MessageDialogIcon.Error);
        }
    }
}
