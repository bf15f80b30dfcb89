using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Client.Enums;
using Shared.Client.Interfaces;
using Shared.Client.Wpf.Dialogs;
using Shared.Data.Entities;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Client.Wpf.ViewModels
{
    public partial class SupplierReceiptViewModel : ObservableObject
    {
        private readonly IDocumentService _documentService;
        private readonly IDocumentStatusService _documentStatusService;
        private readonly IDocumentTypeService _documentTypeService;
        private readonly ILocationService _locationService;
        private readonly IMessageDialogManager _messageDialogManager;
        private readonly IProductService _productService;
        private readonly ISeriesService _seriesService;
        private readonly ISupplierService _supplierService;
        private readonly ITerminalService _terminalService;
        private readonly IUOMService _uomService;
        private readonly IEntityEventStore _entityEventStore;

        /// <summary>
        /// Filled once by LoadDataAsync. _closedDocumentStatus is the entry whose Code is
        /// "finished", and every saved document is given that status.
        /// </summary>
        private List<DocumentStatus> _documentStatuses;
        private DocumentStatus _closedDocumentStatus;

        /// <summary>
        /// Resolved in LoadDataAsync as the entries with Code "RM" and "CEN". Validate uses their
        /// ids to fetch the last document date, and Save stamps them on the new document. If
        /// loading fails they stay null.
        /// </summary>
        private DocumentType _documentType;
        private Series _series;

        /// <summary>
        /// Defaults to today's date with no time part. Save keeps only the day and adds the current
        /// clock time.
        /// </summary>
        [ObservableProperty]
        private DateTime date = DateTime.Today;

        [ObservableProperty]
        private string supplierDocumentReference = string.Empty;

        [ObservableProperty]
        private ObservableCollection<Location> locations = new ObservableCollection<Location>();

        [ObservableProperty]
        private Location selectedLocation;

        [ObservableProperty]
        private ObservableCollection<Supplier> suppliers = new ObservableCollection<Supplier>();

        [ObservableProperty]
        private Supplier selectedSupplier;

        /// <summary>
        /// Lines entered through the detail dialog. Save copies product, unit and quantity from
        /// each one into a fresh DocumentLine.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<DocumentLine> items = new ObservableCollection<DocumentLine>();

        /// <summary>
        /// Changing the selection re-evaluates CanEditLine and CanDeleteLine, so the edit and
        /// delete commands are enabled only while a line is selected.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(EditLineCommand))]
        [NotifyCanExecuteChangedFor(nameof(DeleteLineCommand))]
        private DocumentLine selectedItem;

        /// <summary>
        /// Raised after AddLine runs and after a confirmed edit, so the view can react to changed
        /// lines.
        /// </summary>
        public event Action DataUpdated;

        public SupplierReceiptViewModel(IDocumentService documentService,
                            IDocumentStatusService documentStatusService,
                            IDocumentTypeService documentTypeService,
                            ILocationService locationService,
                            IMessageDialogManager messageDialogManager,
                            IProductService productService,
                            ISeriesService seriesService,
                            ISupplierService supplierService,
                            ITerminalService terminalService,
                            IUOMService uomService,
                            IEntityEventStore entityEventStore)
        {
            _documentService = documentService;
            _documentStatusService = documentStatusService;
            _documentTypeService = documentTypeService;
            _locationService = locationService;
            _messageDialogManager = messageDialogManager;
            _productService = productService;
            _seriesService = seriesService;
            _supplierService = supplierService;
            _terminalService = terminalService;
            _uomService = uomService;
            _entityEventStore = entityEventStore;

            // Runs the load on a pool thread and blocks the constructor until the lookups and
            // lists are loaded. Errors inside the load are caught there and shown as a message,
            // not thrown from the constructor.
            Task.Run(async () => await LoadDataAsync()).Wait();
        }

        [RelayCommand]
        private void SupplierClear()
        {
            // Clears only the selection; the Suppliers list is kept.
            SelectedSupplier = null;
        }

        [RelayCommand]
        private void SupplierSearch()
        {
            var supplierSearchDialog = new SupplierSearchDialog();
            var result = supplierSearchDialog.ShowDialog();

            // ShowDialog returns a nullable bool. Only an explicit true takes the dialog's chosen
            // supplier, so cancelling or closing keeps the current one.
            if (result.HasValue && result.Value)
                SelectedSupplier = supplierSearchDialog.Result;
        }

        private async Task LoadDataAsync()
        {
            try
            {
                // Status, type and series are looked up before RefreshData so they are ready for
                // Validate and Save. First throws if no entry has the wanted code; the catch then
                // shows the error and the later steps, including the list refresh, are skipped.
                _documentStatuses = await _documentStatusService.GetAllAsync();
                _closedDocumentStatus = _documentStatuses.First(ds => ds.Code == "finished");

                List<DocumentType> documentTypes = await _documentTypeService.GetAllAsync();
                _documentType = documentTypes.First(d => d.Code == "RM");

                List<Series> seriesList = await _seriesService.GetAllAsync();
                _series = seriesList.First(s => s.Code == "CEN");

                await RefreshData();
            }
            catch (Exception ex)
            {
                _messageDialogManager.Show(ex.Message, "Erro - SupplierReceiptViewModel.LoadDataAsync");
            }
        }

        protected async Task RefreshData()
        {
            // Both lists load concurrently, and each refresh restores its own selection
            // independently.
            await Task.WhenAll(RefreshLocations(), RefreshSuppliers());
        }

        protected async Task RefreshLocations()
        {
            List<Location> loadedResults = await _locationService.GetAllAsync();

            // The selection is remembered by Id, so it can be matched against the reloaded objects
            // by key rather than by reference.
            Guid? selectedLocationId = null;
            if (SelectedLocation != null)
                selectedLocationId = SelectedLocation.Id;

            Locations.Clear();
            foreach (var location in loadedResults)
                Locations.Add(location);

            // The selection is reset first, then the location with the same Id is reselected. If
            // that Id is missing, FirstOrDefault yields null: with Id X selected and a reload
            // without X, SelectedLocation ends null.
            SelectedLocation = null;
            if (selectedLocationId.HasValue)
                SelectedLocation = loadedResults.FirstOrDefault(p => p.Id == selectedLocationId);
        }

        protected async Task RefreshSuppliers()
        {
            List<Supplier> loadedResults = await _supplierService.GetAllAsync();

            Guid? selectedSupplierId = null;
            if (SelectedSupplier != null)
                selectedSupplierId = SelectedSupplier.Id;

            Suppliers.Clear();
            foreach (var supplier in loadedResults)
                Suppliers.Add(supplier);

            // Same rule as for locations: a supplier missing from the reloaded list leaves
            // SelectedSupplier null.
            SelectedSupplier = null;
            if (selectedSupplierId.HasValue)
                SelectedSupplier = loadedResults.FirstOrDefault(p => p.Id == selectedSupplierId);
        }

        [RelayCommand]
        public async Task AddLine()
        {
            // Passing null opens the dialog for a new line.
            var dialog = new SupplierReceiptDetailDialog(null);
            var result = dialog.ShowDialog();

            // A line is added only on an explicit true result with a non-null Result.
            if (result.HasValue && result.Value && dialog.Result != null)
                Items.Add(dialog.Result);

            // Raised whether or not a line was added.
            DataUpdated?.Invoke();

            // The body is synchronous; awaiting a completed task only satisfies the async Task
            // signature used by the generated command.
            await Task.CompletedTask;
        }

        [RelayCommand(CanExecute = nameof(CanEditLine))]
        public async Task EditLine()
        {
            // This guard sits alongside CanEditLine because the method is public and can be called
            // directly.
            if (SelectedItem is null)
            {
                return;
            }

            // The selected line is handed to the dialog. Afterwards dialog.Result becomes the new
            // selection, but Items is not given that object here, so the stored line reflects only
            // what the dialog did with the object it received.
            var dialog = new SupplierReceiptDetailDialog(SelectedItem);
            var result = dialog.ShowDialog();

            if (result.HasValue && result.Value && dialog.Result != null)
            {
                // Replaces Items with a new collection holding the same lines. This raises a
                // property change for Items, so bindings re-read the lines.
                Items = new ObservableCollection<DocumentLine>(Items);
                SelectedItem = dialog.Result;
                DataUpdated?.Invoke();
            }

            await Task.CompletedTask;
        }

        public bool CanEditLine()
            => SelectedItem is not null;

        [RelayCommand(CanExecute = nameof(CanDeleteLine))]
        public async Task DeleteLine()
        {
            if (SelectedItem is null)
            {
                return;
            }

            // Asks for confirmation; any answer other than Yes leaves the lines unchanged.
            var result = _messageDialogManager.Show("Tem a certeza que quer apagar esta linha?", "Confirmação", MessageDialogButton.YesNo, MessageDialogIcon.Question);
            if (result != MessageDialogResult.Yes)
                return;

            // If the same line object appears more than once, only its first occurrence is
            // removed.
            Items.Remove(SelectedItem);

            await Task.CompletedTask;
        }

        public bool CanDeleteLine()
            => SelectedItem is not null;

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, showing one error dialog
        /// and returning false. The order is: supplier reference not blank, supplier set,
        /// destination location set, at least one line, then the date. The service is queried only
        /// when all earlier checks pass.
        /// </summary>
        private async Task<bool> Validate()
        {
            if (string.IsNullOrWhiteSpace(SupplierDocumentReference))
            {
                _messageDialogManager.Show("Documento Fornecedor inválido ou vazio",
                                            "Erro Validação",
                                            MessageDialogButton.OK,
                                            MessageDialogIcon.Error);
                return false;
            }

            if (SelectedSupplier is null)
            {
                _messageDialogManager.Show("Fornecedor inválido ou vazio", 
                                            "Erro Validação", 
                                            MessageDialogButton.OK, 
                                            MessageDialogIcon.Error);
                return false;
            }

            if (SelectedLocation == null)
            {
                _messageDialogManager.Show("Local de Destino inválido ou vazio",
                                            "Erro Validação",
                                            MessageDialogButton.OK,
                                            MessageDialogIcon.Error);
                return false;
            }

            if (Items.Count == 0)
            {
                _messageDialogManager.Show("Sem linhas",
                                           "Erro Validação",
                                           MessageDialogButton.OK,
                                           MessageDialogIcon.Error);
                return false;
            }

            // Only calendar days are compared. If the last document is on the 10th at 15:00, a
            // date of the 10th passes and the 9th fails. With no earlier document of this type and
            // series, any date is accepted.
            DateTime? lastDocumentDate = await _documentService.GetLastDateAsync(_documentType.Id, _series.Id);
            if (lastDocumentDate != null)
            {
                if (Date.Date < lastDocumentDate.Value.Date)
                {
                    _messageDialogManager.Show("Data inferior à data do último documento",
                                                "Erro Validação",
                                                MessageDialogButton.OK,
                                                MessageDialogIcon.Error);
                    return false;
                }
            }

            return true;
        }


        [RelayCommand]
        public async Task Save()
        {
            // Nothing is built or saved unless Validate returns true.
            var isValid = await Validate();
            if (!isValid)
                return;

            // The chosen day is combined with the current time of day. For example, picking the
            // 10th and saving at 14:32 gives the 10th at 14:32.
            var document = new Document
            {
                DocumentTypeId = _documentType.Id,
                DocumentStatusId = _closedDocumentStatus.Id,
                SeriesId = _series.Id,
                Date = Date.Date + DateTime.Now.TimeOfDay,
                SupplierDocumentReference = SupplierDocumentReference,
                SupplierId = SelectedSupplier?.Id,
                DestinationLocationId = SelectedLocation.Id
            };

            document.DocumentLines = new List<DocumentLine>();
            // Line numbers start at 1 and follow the current order of Items. They are reassigned
            // on each save, whatever LineNumber the source lines carry.
            var lineNumber = 1;
            foreach (var item in Items)
            {
                // Only product, unit and quantity are copied. item.Product and item.UOM must be
                // non-null, or this throws.
                var documentLine = new DocumentLine
                {
                    LineNumber = lineNumber,
                    ProductId = item.Product.Id,
                    UOMId = item.UOM.Id,
                    Quantity = item.Quantity
                };
                document.DocumentLines.Add(documentLine);
                lineNumber++;
            }

            // The document returned by the service replaces the local one. The success dialog
            // follows only if this call completes without throwing.
            document = await _documentService.SaveRMAsync(document);

            // The form fields and lines are left as they are after saving.
            _messageDialogManager.Show($"Sucesso",
                                        "Documento criado",
                                        MessageDialogButton.OK,
                                        MessageDialogIcon.None);
        }

    }
}
