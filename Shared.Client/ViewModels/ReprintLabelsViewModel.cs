/*
 * Lists the documents of one type that entered the selected warehouse on the chosen date, newest
 * number first, and sends the labels of the picked one to the printer and report given at
 * construction. Changing the warehouse or the date reloads the list. Each reload clears the
 * selection, which disables reprinting until a document is picked again.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Interfaces;

namespace Shared.Client.ViewModels;

/// <summary>
/// Prints again the labels of a document of one type that entered a warehouse on a day.
/// </summary>
public partial class ReprintLabelsViewModel : ObservableObject
{
    private readonly IDocumentService _documentService;
    private readonly DocumentPrintingService _documentPrintingService;
    private readonly IMessageDialogManager _messageDialogManager;
    private readonly DocumentType _documentType;
    private readonly string _printer;
    private readonly string _report;
    /// <summary>
    /// Each reload bumps this value. A reload whose query returns after a newer one has started
    /// drops its result, so a slow earlier answer never overwrites the list for the current
    /// warehouse and date.
    /// </summary>
    private int _refreshVersion;

    [ObservableProperty]
    private ObservableCollection<Location> warehouses;

    [ObservableProperty]
    private Location? selectedWarehouse;

    [ObservableProperty]
    private DateTime date = DateTime.Today;

    [ObservableProperty]
    private ObservableCollection<Document> documents = new ObservableCollection<Document>();

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ReprintCommand))]
    private Document? selectedDocument;

    public ReprintLabelsViewModel(DocumentType documentType, string printer, string report, List<Location> warehouses, Location? selectedWarehouse)
    {
        _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
        _documentPrintingService = ServiceLocator.GetRequiredService<DocumentPrintingService>();
        _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
        _documentType = documentType;
        _printer = printer;
        _report = report;
        // The backing fields are set directly so the change hooks do not fire, and the one
        // explicit refresh below does the first load.
        this.warehouses = new ObservableCollection<Location>(warehouses);
        this.selectedWarehouse = selectedWarehouse;
        RefreshDocumentsCommand.Execute(null);
    }

    partial void OnSelectedWarehouseChanged(Location? value) => RefreshDocumentsCommand.Execute(null);

    partial void OnDateChanged(DateTime value) => RefreshDocumentsCommand.Execute(null);

    [RelayCommand]
    public async Task RefreshDocuments()
    {
        var refreshVersion = ++_refreshVersion;
        Documents.Clear();
        SelectedDocument = null;
        // With no warehouse, or a warehouse without an id, the list stays empty.
        if (SelectedWarehouse?.Id == null)
            return;

        var documents = await _documentService.GetAllOfTypeDateAndDestinationLocation(_documentType.Id!.Value, Date, SelectedWarehouse.Id.Value);
        if (refreshVersion != _refreshVersion)
            return;
        foreach (var document in documents.OrderByDescending(d => d.Number))
            Documents.Add(document);
    }

    [RelayCommand(CanExecute = nameof(CanReprint))]
    public async Task Reprint()
    {
        try
        {
            // The ! holds when this runs through ReprintCommand, because CanReprint requires a
            // selected document with an id.
            await _documentPrintingService.PrintLabels(SelectedDocument!.Id!.Value, _printer, _report);
            _messageDialogManager.Show("Etiquetas enviadas para a impressora", "Sucesso", MessageDialogButton.OK, MessageDialogIcon.Information);
        }
        catch (Exception ex)
        {
            // Print failures are shown to the user rather than thrown out of the command.
            _messageDialogManager.Show(ex.Message, "Erro impressão", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
        }
    }

    public bool CanReprint() => SelectedDocument?.Id != null;
}
