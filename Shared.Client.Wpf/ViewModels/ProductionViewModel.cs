/*
 * Drives a WPF production screen. The constructor starts an unawaited load that reads reference
 * data by fixed codes, resolves the session terminal and its building, and then fills the egg
 * production system and origin location lists. Generated change hooks chain the rest: choosing an
 * origin reloads destinations, choosing a system or date rebuilds the lot code, and a state change
 * flips IsRunning and the button visibilities. AddProduct takes a dialog result and folds its bill
 * of materials into grouped supply and replenishment rows. Start, Stop and anything that reads the
 * cached lists need that load to have finished first.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Client.Interfaces;
using Shared.Client.Wpf.Models;
using Shared.Client.Wpf.Windows;
using Shared.Data.Entities;
using Shared.Data.Models;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Shared.Client.Wpf.ViewModels
{
    public partial class ProductionViewModel : ObservableObject
    {
        private readonly IDocumentService _documentService;
        private readonly IDocumentStatusService _documentStatusService;
        private readonly IDocumentTypeService _documentTypeService;
        private readonly IEggGraderService _eggGraderService;
        private readonly IEggProductionSystemService _eggProductionSystemService;
        private readonly ILocationService _locationService;
        private readonly IMessageDialogManager _messageDialogManager;
        private readonly IProductionStateService _productionStateService;
        private readonly ISeriesService _seriesService;
        private readonly ITerminalService _terminalService;
        private readonly Managers.SessionManager _sessionManager;
        private readonly IEntityEventStore _entityEventStore;

        /// <summary>
        /// Lookup data and entities cached by LoadDataAsync and RefreshTerminal. They stay null
        /// until that load reaches them, so members that read them fail if called earlier.
        /// </summary>
        private List<DocumentStatus> _documentStatuses;
        private List<InfeedType> _infeedTypes;
        private List<ProductionState> _productionStates;
        private DocumentStatus _closedDocumentStatus;
        private DocumentType _documentType;
        private Series _series;
        private EggGrader _eggGrader;
        private Terminal _terminal;
        /// <summary>
        /// Building of the session terminal. It is the terminal's location, or that location's
        /// parent when it has one, and origin locations are queried within it.
        /// </summary>
        private Location _terminalBuilding;
        private Series _terminalSeries;

        /// <summary>
        /// The generated IsRunning setter also raises change notices for IsStopped and both
        /// visibility properties, since those are computed from it and have no backing field.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(StartButtonVisibility))]
        [NotifyPropertyChangedFor(nameof(StopButtonVisibility))]
        [NotifyPropertyChangedFor(nameof(IsStopped))]
        private bool isRunning;

        [ObservableProperty]
        private ObservableCollection<EggProductionSystem> eggProductionSystems = new();

        [ObservableProperty]
        private EggProductionSystem selectedEggProductionSystem;

        /// <summary>
        /// Defaults to today. Changing it rebuilds ProductionLotCode through OnDateChanged, and
        /// Validate checks it against the last document date.
        /// </summary>
        [ObservableProperty]
        private DateTime date = DateTime.Today;

        [ObservableProperty]
        private string productionLotCode = string.Empty;

        [ObservableProperty]
        private ObservableCollection<Location> originLocations = new();

        [ObservableProperty]
        private ObservableCollection<Location> destinationLocations = new();

        [ObservableProperty]
        private Location selectedOriginLocation;

        [ObservableProperty]
        private Location selectedDestinationLocation;

        [ObservableProperty]
        public ObservableCollection<ProductionProductModel> productions = new();

        [ObservableProperty]
        public ObservableCollection<ProductionSupplyModel> supplies = new();

        [ObservableProperty]
        public ObservableCollection<ProductionReplenishmentModel> replenishments = new();

        [ObservableProperty]
        private string eggGraderDesignation = string.Empty;

        /// <summary>
        /// Set by LoadDataAsync, Start and Stop. Every change runs OnProductionStateChanged, which
        /// is the only place IsRunning is written.
        /// </summary>
        [ObservableProperty]
        private ProductionState productionState;

        public bool IsStopped => !IsRunning;

        public Visibility StartButtonVisibility => IsRunning ? Visibility.Collapsed : Visibility.Visible;

        public Visibility StopButtonVisibility => IsRunning ? Visibility.Visible : Visibility.Collapsed;

        public ProductionViewModel(
            IDocumentService documentService,
            IDocumentStatusService documentStatusService,
            IDocumentTypeService documentTypeService,
            IEggGraderService eggGraderService,
            IEggProductionSystemService eggProductionSystemService,
            ILocationService locationService,
            IMessageDialogManager messageDialogManager,
            IProductService productService,
            IProductionStateService productionStateService,
            ISeriesService seriesService,
            ISupplierService supplierService,
            ITerminalService terminalService,
            IUOMService uomService,
            IEntityEventStore entityEventStore,
            Managers.SessionManager sessionManager)
        {
            _documentService = documentService;
            _documentStatusService = documentStatusService;
            _documentTypeService = documentTypeService;
            _eggGraderService = eggGraderService;
            _eggProductionSystemService = eggProductionSystemService;
            _locationService = locationService;
            _messageDialogManager = messageDialogManager;
            _productionStateService = productionStateService;
            _seriesService = seriesService;
            _terminalService = terminalService;
            _entityEventStore = entityEventStore;
            _sessionManager = sessionManager;

            // This call is not awaited, so the constructor returns before any data is loaded.
            // LoadDataAsync catches its own exceptions and shows them in a dialog.
            LoadDataAsync();
        }

        private async Task LoadDataAsync()
        {
            try
            {
                _documentStatuses = await _documentStatusService.GetAllAsync();
                // Each First call throws when no entry has the expected code. The catch below then
                // reports it, and the remaining steps, including terminal and list loading, are
                // skipped.
                _closedDocumentStatus = _documentStatuses.First(ds => ds.Code == "finished");

                var documentTypes = await _documentTypeService.GetAllAsync();
                _documentType = documentTypes.First(d => d.Code == "RM");

                var series = await _seriesService.GetAllAsync();
                _series = series.First(s => s.Code == "CEN");

                _infeedTypes = new InfeedTypeService().GetAll();

                _productionStates = await _productionStateService.GetAllAsync();
                ProductionState = _productionStates.First(ps => ps.Code == "ready");

                var graders = await _eggGraderService.GetAllAsync();
                _eggGrader = graders.First();

                // Order matters here: RefreshTerminal sets _terminalBuilding, which
                // RefreshOriginLocations inside RefreshData needs.
                RefreshText();
                await RefreshTerminal();
                await RefreshData();

                // Fills the selection only when RefreshData left none, and throws into the catch
                // when no systems exist. Setting it generates the first lot code.
                SelectedEggProductionSystem ??= EggProductionSystems.First();

            }
            catch (Exception ex)
            {
                _messageDialogManager.Show(ex.Message, "Erro - SupplierReceiptViewModel.LoadDataAsync");
            }
        }

        protected void RefreshProductionLotCode()
        {
            ProductionLotCode = GenerateProductionLotCode();
        }

        /// <summary>
        /// Returns an empty code while no system is selected. For a system with code S1 the result
        /// is "P-", then Date formatted as yyyyMMdd, then "-S1".
        /// </summary>
        protected string GenerateProductionLotCode()
        {
            if (SelectedEggProductionSystem is null)
            {
                return string.Empty;
            }

            return $"P-{Date.ToString("yyyyMMdd")}-{SelectedEggProductionSystem.Code}";
        }

        protected void RefreshText()
        {
            EggGraderDesignation = $"{_eggGrader.Name} ({_eggGrader.MachineNumber})";
        }

        protected async Task RefreshTerminal()
        {
            // Each .Value throws if the id is unset. When this runs from LoadDataAsync, that
            // exception lands in its catch.
            _terminal = await _terminalService.FindByIdAsync(_sessionManager.TerminalId.Value);
            _terminalSeries = await _seriesService.FindByIdAsync(_terminal.SeriesId.Value);

            _terminalBuilding = await _locationService.FindByIdAsync(_terminal.LocationId.Value);

            // Get terminal building if is not
            if (_terminalBuilding.ParentId.HasValue)
            {
                _terminalBuilding = await _locationService.FindByIdAsync(_terminalBuilding.ParentId.Value);
            }
        }

        protected async Task RefreshData()
        {
            // Both loads run concurrently. WhenAll completes when both finish and rethrows a
            // failure from either.
            await Task.WhenAll(
                RefreshEggProductionSystems(),
                RefreshOriginLocations()
            );
        }

        protected async Task RefreshEggProductionSystems()
        {
            var results = await _eggProductionSystemService.GetAllAsync();

            // The id is kept before the list is rebuilt so the same system can be reselected from
            // the fresh results. If it no longer exists, the selection stays null.
            var selectedEggProductionSystemId = SelectedEggProductionSystem?.Id;

            EggProductionSystems.Clear();
            foreach (var result in results)
            {
                EggProductionSystems.Add(result);
            }

            // Going through null and back raises the change hook twice, so the lot code is
            // regenerated even when the same system is reselected.
            SelectedEggProductionSystem = null;
            if (selectedEggProductionSystemId is not null)
            {
                SelectedEggProductionSystem = results.FirstOrDefault(p => p.Id == selectedEggProductionSystemId);
            }
        }

        protected async Task RefreshOriginLocations()
        {
            // Needs RefreshTerminal to have run first. A null _terminalBuilding, or one without an
            // id, throws here.
            var originLocations = await _locationService.GetWithStockInBuildingAsync(_terminalBuilding.Id.Value);

            // Execute on UI thread
            var tcs = new TaskCompletionSource<bool>();

            // The list and selection changes run on the UI thread. The TaskCompletionSource
            // carries completion or the exception back, so the await at the end rethrows it to the
            // caller.
            Action action = () =>
            {
                try
                {
                    var selectedOriginLocationId = SelectedOriginLocation?.Id;

                    // Remove current origin location because it could have changed
                    OriginLocations.Clear();
                    foreach (var originLocation in originLocations)
                    {
                        OriginLocations.Add(originLocation);
                    }

                    // Each assignment to SelectedOriginLocation, this null one included, fires
                    // OnSelectedOriginLocationChanged and so starts a destination reload. The null
                    // one just clears the destinations.
                    SelectedOriginLocation = null;
                    if (selectedOriginLocationId is not null)
                    {
                        SelectedOriginLocation = OriginLocations.FirstOrDefault(p => p.Id == selectedOriginLocationId);
                    }

                    // With no remembered match, the first location whose name contains "moba",
                    // ignoring case, is preferred, then the first in the list. An empty list
                    // leaves the selection null.
                    if (SelectedOriginLocation is null && OriginLocations.Count() > 0)
                    {
                        SelectedOriginLocation = OriginLocations.FirstOrDefault(l => l.Name.Contains("moba", StringComparison.CurrentCultureIgnoreCase));
                        if (SelectedOriginLocation is null)
                        {
                            SelectedOriginLocation = OriginLocations.FirstOrDefault();
                        }
                    }

                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            };

            if (Application.Current.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // Invoke blocks until the action has run, so tcs is already completed when it is
                // awaited below.
                Application.Current.Dispatcher.Invoke(action);
            }

            await tcs.Task;
        }

        protected async Task RefreshDestinationLocations()
        {
            DestinationLocations.Clear();
            if (SelectedOriginLocation is null)
            {
                return;
            }

            var originLocation = SelectedOriginLocation;
            // Destinations are looked up under the origin's parent, or under the origin itself
            // when it has none. If both are null, .Value throws.
            var locationId = SelectedOriginLocation.ParentId ?? SelectedOriginLocation.Id;
            var result = await _locationService.GetWithStockInBuildingAsync(locationId.Value);
            // The selection can change during the await. A result fetched for an older origin is
            // dropped so it does not overwrite the list from a later reload.
            if (SelectedOriginLocation != originLocation)
            {
                return;
            }
            // The origin is excluded so it cannot also be chosen as the destination.
            var destinationLocations = result.Where(l => l.Id != SelectedOriginLocation.Id).ToList();

            // Execute on UI thread
            var tcs = new TaskCompletionSource<bool>();

            Action action = () =>
            {
                try
                {
                    var selectedDestinationLocationId = SelectedDestinationLocation?.Id;

                    SelectedDestinationLocation = null;

                    // Remove current destination location because it could have changed
                    DestinationLocations.Clear();
                    foreach (var location in destinationLocations)
                    {
                        DestinationLocations.Add(location);
                    }

                    if (selectedDestinationLocationId is not null)
                    {
                        SelectedDestinationLocation = DestinationLocations.FirstOrDefault(w => w.Id == selectedDestinationLocationId);
                    }

                    // Uses the same fallback as origins: the first name containing "acabad",
                    // ignoring case, else the first entry, else null.
                    if (SelectedDestinationLocation is null && DestinationLocations.Count() > 0)
                    {
                        SelectedDestinationLocation = DestinationLocations.FirstOrDefault(l => l.Name.Contains("acabad", StringComparison.CurrentCultureIgnoreCase));
                        if (SelectedDestinationLocation is null)
                        {
                            SelectedDestinationLocation = DestinationLocations.FirstOrDefault();
                        }
                    }

                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            };

            if (Application.Current.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(action);
            }

            await tcs.Task;
        }

        [RelayCommand]
        public async Task AddProduct()
        {
            // Opens a modal dialog. Nothing changes unless it returns true with a Result.
            var window = new ProductionAddProductWindow(SelectedEggProductionSystem);
            var result = window.ShowDialog();
            if (result == true && window.Result is not null)
            {
                var production = window.Result;

                // Add production to productions
                Productions.Add(production);

                // Group Supplies Additions
                foreach (var bomLine in production.BOM.Lines)
                {
                    // Raw egg lines create at most one supply row per distinct zone set. Zones
                    // compare as sets, so order and repeats are ignored: zones B,A match an
                    // existing row with A,B and add nothing.
                    if (bomLine.Product.ProductType.Code == "rawegg")
                    {
                        var match = Supplies.FirstOrDefault(s => new HashSet<string>(s.Zones).SetEquals(production.Zones));
                        if (match is null)
                        {
                            Supplies.Add(new ProductionSupplyModel()
                            {
                                MobaId = 0,
                                EggProducerCode = "",
                                InfeedType = _infeedTypes.First(),
                                Zones = production.Zones
                            });
                        }
                    }

                    // Group Replenishment additions
                    var replenishment = Replenishments.FirstOrDefault(r => r.Product.Id == bomLine.Product.Id);
                    // Replenishments are keyed by product id and summed across all added
                    // productions. Two productions each needing 10 of the same product leave one
                    // row with Quantity 20.
                    if (replenishment is null)
                    {
                        replenishment = new ProductionReplenishmentModel
                        {
                            Product = bomLine.Product,
                            Quantity = 0,
                            Stock = 0
                        };
                        Replenishments.Add(replenishment);
                    }

                    replenishment.Quantity += bomLine.ProductQuantity;
                }

            }

            await Task.CompletedTask;
        }

        [RelayCommand]
        private void Start()
        {
            // Throws if _productionStates is not loaded yet or lacks the code. The state change
            // then updates IsRunning and the buttons.
            ProductionState = _productionStates.First(ps => ps.Code == "inProgress");
        }
       
        [RelayCommand]
        private void Stop()
        {
            ProductionState = _productionStates.First(ps => ps.Code == "ready");
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows one error dialog and
        /// returns false.
        /// </summary>
        private async Task<bool> Validate()
        {
            if (SelectedOriginLocation is null)
            {
                _messageDialogManager.Show("Armazem Componentes inválido ou vazio", "Erro Validação", Enums.MessageDialogButton.OK, Enums.MessageDialogIcon.Error);
                return false;
            }

            if (SelectedDestinationLocation is null)
            {
                _messageDialogManager.Show("Armazem Produto Acabado inválido ou vazio", "Erro Validação", Enums.MessageDialogButton.OK, Enums.MessageDialogIcon.Error);
                return false;
            }

            var lastDocumentDate = await _documentService.GetLastDateAsync(_documentType.Id, _series.Id);
            if (lastDocumentDate is not null)
            {
                // Compared by day only, so a date on the same day as the last document passes.
                // When there is no earlier document, this check is skipped.
                if (Date.Date < lastDocumentDate.Value.Date)
                {
                    _messageDialogManager.Show("Data inferior à data do último documento", "Erro Validação", Enums.MessageDialogButton.OK, Enums.MessageDialogIcon.Error);
                    return false;
                }
            }

            return true;
        }

        [RelayCommand]
        public async Task Save()
        {
            if (!await Validate())
            {
                return;
            }
        }

        /// <summary>
        /// Generated hook that runs after the property changes. It regenerates the lot code, which
        /// is empty while no system is selected.
        /// </summary>
        partial void OnSelectedEggProductionSystemChanged(EggProductionSystem? oldValue, EggProductionSystem newValue)
        {
            RefreshProductionLotCode();
        }

        partial void OnDateChanged(DateTime oldValue, DateTime newValue)
        {
            RefreshProductionLotCode();
        }

        /// <summary>
        /// This hook is async void, so an exception here would not return to the setter that
        /// triggered it. It is caught and shown in a dialog instead.
        /// </summary>
        async partial void OnSelectedOriginLocationChanged(Location? oldValue, Location newValue)
        {
            try
            {
                await RefreshDestinationLocations();
            }
            catch (Exception ex)
            {
                _messageDialogManager.Show(ex.Message, "Erro - ProductionViewModel.RefreshDestinationLocations");
            }
        }

        partial void OnProductionStateChanged(ProductionState? oldValue, ProductionState newValue)
        {
            // A null state, or any code other than "inProgress", counts as stopped.
            IsRunning = newValue?.Code == "inProgress";
        }
    }
}
