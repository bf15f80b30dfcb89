/*
 * Backs a WPF screen that records eggs entering stock: the user picks an employee, a source
 * pavilion, a destination warehouse, a product, a unit option and a quantity, and Save builds a GR
 * document, stores it, syncs it and prints its labels. The constructor resolves every service
 * through ServiceLocator, subscribes to entity-change events and starts InitializeAsync without
 * awaiting it; InitializeAsync loads lookup entries, the terminal and the selection lists.
 * Selections cascade through the generated change hooks: choosing a pavilion reloads products and
 * warehouses, and choosing a product rebuilds the unit options. The computed quantity and label
 * properties read the current selections and the cached UOM list, and the property attributes
 * raise their change notifications and re-check SaveCommand.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using Reporting.Interfaces;
using Shared.Client.Enums;
using Shared.Client.Wpf.Models;
using Shared.Client.Interfaces;
using Shared.Client.Managers;
using Shared.Client.Services;
using Shared.Client.ViewModels;
using Shared.Client.Wpf.Dialogs;
using Shared.Client.Wpf.Helper;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DI.Infrastructure;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace Shared.Client.Wpf.ViewModels
{
    public partial class StockEntryViewModel : ObservableObject
    {
        /// <summary>
        /// Services below are resolved once in the constructor through ServiceLocator and, being
        /// readonly, are never replaced.
        /// </summary>
        private readonly IEntityEventStore _entityEventStore;
        private readonly IDocumentSynchronizer _documentSynchronizer;
        private readonly DocumentPrintingService _documentPrintingService;
        private readonly SessionManager _sessionManager;
        private readonly IDocumentStatusService _documentStatusService;
        private readonly IDocumentTypeService _documentTypeService;
        private readonly IDocumentService _documentService;
        private readonly IEggProductionSystemService _eggProductionSystemService;
        private readonly IEmployeeService _employeeService;
        private readonly IHandlingUnitTypeService _handlingUnitTypeService;
        private readonly ILocationService _locationService;
        private readonly Microsoft.Extensions.Logging.ILogger<StockEntryViewModel> _logger;
        private readonly ILotTypeService _lotTypeService;
        private readonly IMessageDialogManager _messageDialogManager;
        private readonly IProductService _productService;
        private readonly IProductHandlingUnitTypeMappingService _productHandlingUnitTypeMappingService;
        private readonly IProductTypeService _productTypeService;

        private readonly IUOMService _uomService;
        private readonly IUserService _userService;
        private readonly IReportFileService _reportFileService;
        private readonly ISeriesService _seriesService;
        private readonly ITerminalService _terminalService;

        /// <summary>
        /// Loaded once in InitializeAsync and not reloaded by any event handler; RefreshProducts
        /// and Save search it by the digit taken from the pavilion's producer code.
        /// </summary>
        private List<EggProductionSystem> _eggProductionSystems;
        private List<HandlingUnitType> _handlingUnitTypes;
        private List<LotType> _lotTypes;
        private List<ProductType> _productTypes;
        private List<DocumentStatus> _documentStatuses;
        /// <summary>
        /// Status whose Code is "finished"; every document Save creates is given this status.
        /// </summary>
        private DocumentStatus _closedDocumentStatus;
        /// <summary>
        /// Document type with Code "GR", used for saved documents and passed to the reprint dialog.
        /// </summary>
        private DocumentType _grDocumentType;
        /// <summary>
        /// Handling unit type with the Pallet code; every handling unit Save creates uses it,
        /// whichever option is selected.
        /// </summary>
        private HandlingUnitType _palletHandlingUnitType;
        /// <summary>
        /// The terminal's location, or that location's parent when it has one; RefreshPavilions
        /// reads its Id, so RefreshTerminal must have run first.
        /// </summary>
        private Location _terminalBuilding;
        /// <summary>
        /// Lot type with Code "hatchery", handed to LotHelperService when Save creates a lot for
        /// each line.
        /// </summary>
        private LotType _hatcheryLotType;
        /// <summary>
        /// Product type with Code "rawegg"; RefreshProducts only lists products of this type.
        /// </summary>
        private ProductType _rawEggType;
        /// <summary>
        /// Series of the current terminal, stamped on each saved document and handling unit.
        /// </summary>
        private Series _terminalSeries;
        /// <summary>
        /// Current session terminal; also supplies the label printer and report for printing and
        /// reprinting.
        /// </summary>
        private Terminal _terminal;
        /// <summary>
        /// User of the current session, recorded as the document's creating user.
        /// </summary>
        private User _user;

        /// <summary>
        /// Filled by RefreshEmployees; InitializeAsync preselects the employee linked to the
        /// session user, else the first one.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<Employee> employees = new ObservableCollection<Employee>();

        [ObservableProperty]
        public Employee selectedEmployee;

        /// <summary>
        /// Changing the pavilion triggers OnSelectedPavilionChanged, which reloads products and
        /// warehouses, and re-checks SaveCommand.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
        public Location selectedPavilion;

        /// <summary>
        /// Destination of the stock entry; restored by id across warehouse reloads.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
        public Location selectedWarehouse;

        [ObservableProperty]
        public int selectedTabIndex;

        /// <summary>
        /// Backing list for PavilionsView; RefreshPavilions replaces its contents in place so the
        /// view keeps the same source.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<Location> pavilions = new ObservableCollection<Location>();

        /// <summary>
        /// View over Pavilions grouped by the parent location's name, set up in the constructor.
        /// </summary>
        [ObservableProperty]
        private CollectionViewSource pavilionsView;

        /// <summary>
        /// Backing list for WarehousesView, replaced in place by RefreshWarehouses.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<Location> warehouses = new ObservableCollection<Location>();

        /// <summary>
        /// Same grouping as PavilionsView, applied to Warehouses.
        /// </summary>
        [ObservableProperty]
        private CollectionViewSource warehousesView;

        /// <summary>
        /// Raw egg products for the egg production system of the selected pavilion, filled by
        /// RefreshProducts.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<Product> products = new ObservableCollection<Product>();

        /// <summary>
        /// Changing the product triggers OnSelectedProductChanged, which rebuilds the unit options,
        /// and raises change notifications for the computed totals and labels.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantityVisibility))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantityLabel))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantity))]
        [NotifyPropertyChangedFor(nameof(BaseUomQuantityLabel))]
        [NotifyPropertyChangedFor(nameof(BaseUomQuantity))]
        public Product selectedProduct;

        /// <summary>
        /// Cached list of every UOM from RefreshUOMs; the base label, the unit options and the
        /// reference-unit lookup search it with First, so they throw when a needed UOM is missing.
        /// </summary>
        private List<UOM> _uoms = new List<UOM>();

        /// <summary>
        /// Built by RefreshHandlingUnitTypeOptions: one option per product mapping to a handling
        /// unit type, then the product's own UOM, then the other UOMs of its category; options with
        /// no HandlingUnitType stand for loose units.
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<HandlingUnitTypeOption> handlingUnitTypeOptions = new ObservableCollection<HandlingUnitTypeOption>();

        /// <summary>
        /// The chosen option decides how Quantity is read: as a count of handling units when it has
        /// a HandlingUnitType, otherwise as an amount in the option's UOM.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
        [NotifyPropertyChangedFor(nameof(QuantityLabel))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantityVisibility))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantityLabel))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantity))]
        [NotifyPropertyChangedFor(nameof(BaseUomQuantityLabel))]
        [NotifyPropertyChangedFor(nameof(BaseUomQuantity))]
        public HandlingUnitTypeOption selectedHandlingUnitTypeOption;

        /// <summary>
        /// Used as each lot's lay date and as the start date for the expiration date.
        /// </summary>
        [ObservableProperty]
        public DateTime layDate = DateTime.Today;

        /// <summary>
        /// Days added to LayDate to get the document's ExpirationDate; with the default 28 and a
        /// lay date on the 1st, expiry falls on the 29th. Must be above zero for CanSave and
        /// Validate.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
        public int expirationDays = 28;

        /// <summary>
        /// Amount typed by the user; must be positive, and must be a whole number when the option
        /// is a handling unit type because Save makes one line per unit.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(SaveCommand))]
        [NotifyPropertyChangedFor(nameof(ProductUomQuantity))]
        [NotifyPropertyChangedFor(nameof(BaseUomQuantity))]
        public double quantity = 1;

        /// <summary>
        /// Names the unit being counted: the handling unit type's name when the option has one,
        /// otherwise the option's UOM name.
        /// </summary>
        public string QuantityLabel
        {
            get
            {
                if (SelectedHandlingUnitTypeOption == null)
                    return @"Quantidade";

                return SelectedHandlingUnitTypeOption.HandlingUnitType == null ? $"Quantidade ({SelectedHandlingUnitTypeOption.UOM.Name}(s))" : $"Quantidade ({SelectedHandlingUnitTypeOption.HandlingUnitType.Name}(s))";
            }
        }

        /// <summary>
        /// Hidden when no product is selected or when the product's UOM is already the reference
        /// unit of its category.
        /// </summary>
        public Visibility ProductUomQuantityVisibility
        {
            get
            {
                if (SelectedProduct == null)
                    return Visibility.Hidden;

                return SelectedProduct.UOM.IsReferenceUnit ? Visibility.Hidden : Visibility.Visible;
            }
        }

        /// <summary>
        /// Label for ProductUomQuantity, built from the product's UOM name; a null name gives an
        /// empty unit name.
        /// </summary>
        public string ProductUomQuantityLabel
        {
            get
            {
                if (SelectedProduct == null)
                    return string.Empty;

                var productUomName = SelectedProduct.UOM.Name ?? "";

                return $"Total {productUomName}(s): ";
            }
        }

        /// <summary>
        /// Zero until both a product and an option are selected, so GetProductUomQuantity can rely
        /// on both being set.
        /// </summary>
        public double ProductUomQuantity
        {
            get
            {
                if (SelectedProduct == null)
                    return 0;

                if (SelectedHandlingUnitTypeOption == null)
                    return 0;

                return GetProductUomQuantity();
            }
        }

        /// <summary>
        /// Labels the base total with the reference unit of the product's UOM category, looked up
        /// in _uoms when the product's own UOM is not the reference one.
        /// </summary>
        public string BaseUomQuantityLabel
        {
            get
            {
                if (SelectedProduct == null)
                    return string.Empty;

                var baseUom = SelectedProduct.UOM;

                if (!baseUom.IsReferenceUnit)
                    baseUom = _uoms.First(u => u.CategoryId == baseUom.CategoryId && u.IsReferenceUnit);

                return $"Total {baseUom.Name}(s): ";
            }
        }

        /// <summary>
        /// Same null guards as ProductUomQuantity before delegating to GetBaseUomQuantity.
        /// </summary>
        public double BaseUomQuantity
        {
            get
            {
                if (SelectedProduct == null)
                    return 0;

                if (SelectedHandlingUnitTypeOption == null)
                    return 0;

                return GetBaseUomQuantity();
            }
        }

        /// <summary>
        /// Takes Quantity, multiplies it by the mapping's units per handling unit when the option
        /// is a handling unit type, and passes the result to UOMConverter.Convert with the
        /// product's UOM factor, the option's UOM factor and 2.
        /// </summary>
        private double GetProductUomQuantity()
        {
            double qtd = Quantity;

            if (SelectedHandlingUnitTypeOption.HandlingUnitType != null)
                qtd *= SelectedHandlingUnitTypeOption.Quantity;

            return Common.Util.UOMConverter.Convert(qtd, SelectedProduct.UOM.Factor, SelectedHandlingUnitTypeOption.UOM.Factor, 2);
        }

        /// <summary>
        /// Same multiplication as GetProductUomQuantity, but passes the option's UOM factor as both
        /// factors; Save divides this result by the line count.
        /// </summary>
        private double GetSelectedUomQuantity()
        {
            double qtd = Quantity;

            if (SelectedHandlingUnitTypeOption.HandlingUnitType != null)
                qtd *= SelectedHandlingUnitTypeOption.Quantity;

            return Common.Util.UOMConverter.Convert(qtd, SelectedHandlingUnitTypeOption.UOM.Factor, SelectedHandlingUnitTypeOption.UOM.Factor);
        }

        /// <summary>
        /// Quantity, times units per handling unit when there is one, times the option UOM's factor
        /// unless that UOM is the reference unit. For example, 3 handling units of a mapping with
        /// Quantity 30 in a UOM of factor 12 give 3 × 30 × 12 = 1080.
        /// </summary>
        private double GetBaseUomQuantity()
        {
            double quantity = Quantity;

            if (SelectedHandlingUnitTypeOption.HandlingUnitType != null)
                quantity *= SelectedHandlingUnitTypeOption.Quantity;

            if (!SelectedHandlingUnitTypeOption.UOM.IsReferenceUnit)
                quantity *= SelectedHandlingUnitTypeOption.UOM.Factor;

            return quantity;
        }

        /// <summary>
        /// Takes no arguments and resolves its services from ServiceLocator.
        /// </summary>
        public StockEntryViewModel()
        {
            _entityEventStore = ServiceLocator.GetRequiredService<IEntityEventStore>();
            _documentSynchronizer = ServiceLocator.GetRequiredService<IDocumentSynchronizer>();
            _documentPrintingService = ServiceLocator.GetRequiredService<DocumentPrintingService>();
            _sessionManager = ServiceLocator.GetRequiredService<SessionManager>();
            _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
            _documentStatusService = ServiceLocator.GetRequiredService<IDocumentStatusService>();
            _documentTypeService = ServiceLocator.GetRequiredService<IDocumentTypeService>();
            _eggProductionSystemService = ServiceLocator.GetRequiredService<IEggProductionSystemService>();
            _employeeService = ServiceLocator.GetRequiredService<IEmployeeService>();
            _handlingUnitTypeService = ServiceLocator.GetRequiredService<IHandlingUnitTypeService>();
            _locationService = ServiceLocator.GetRequiredService<ILocationService>();
            _logger = ServiceLocator.GetRequiredService<Microsoft.Extensions.Logging.ILogger<StockEntryViewModel>>();
            _lotTypeService = ServiceLocator.GetRequiredService<ILotTypeService>();
            _messageDialogManager = ServiceLocator.GetRequiredService<IMessageDialogManager>();
            _productService = ServiceLocator.GetRequiredService<IProductService>();
            _productHandlingUnitTypeMappingService = ServiceLocator.GetRequiredService<IProductHandlingUnitTypeMappingService>();
            _productTypeService = ServiceLocator.GetRequiredService<IProductTypeService>();
            _reportFileService = ServiceLocator.GetRequiredService<IReportFileService>();
            _uomService = ServiceLocator.GetRequiredService<IUOMService>();
            _userService = ServiceLocator.GetRequiredService<IUserService>();
            _seriesService = ServiceLocator.GetRequiredService<ISeriesService>();
            _terminalService = ServiceLocator.GetRequiredService<ITerminalService>();

            // Reloads terminal data only when the changed terminal is the current one, and ignores
            // events that arrive before the terminal is loaded.
            _entityEventStore.RegisterHandler<EntityChangedEvent<Terminal>>(async evt =>
            {
                if (_terminal == null)
                    return;

                if (_terminal.Id != evt.Entity.Id)
                    return;

                await RefreshTerminal();
            });
            // Pavilions reload before warehouses because RefreshWarehouses reads SelectedPavilion.
            _entityEventStore.RegisterHandler<EntitiesChangedEvent<Location>>(async evt =>
            {
                await RefreshPavilions();
                await RefreshWarehouses();
            });
            _entityEventStore.RegisterHandler<EntitiesChangedEvent<Employee>>(async evt => await RefreshEmployees());
            _entityEventStore.RegisterHandler<EntitiesChangedEvent<Product>>(async evt => await RefreshProducts());
            _entityEventStore.RegisterHandler<EntitiesChangedEvent<UOM>>(async evt => await RefreshUOMs());
            // Options depend on both handling unit types and product mappings, so a change to
            // either rebuilds them.
            _entityEventStore.RegisterHandler<EntitiesChangedEvent<HandlingUnitType>>(async evt => await RefreshHandlingUnitTypeOptions());
            _entityEventStore.RegisterHandler<EntitiesChangedEvent<ProductHandlingUnitTypeMapping>>(async evt => await RefreshHandlingUnitTypeOptions());

            // Grouping by the "Parent.Name" property path puts each location under its parent's
            // name in the bound list.
            PavilionsView = new CollectionViewSource();
            PavilionsView.GroupDescriptions.Add(new PropertyGroupDescription("Parent.Name"));
            PavilionsView.Source = Pavilions;

            WarehousesView = new CollectionViewSource();
            WarehousesView.GroupDescriptions.Add(new PropertyGroupDescription("Parent.Name"));
            WarehousesView.Source = Warehouses;

            // Not awaited: the constructor returns while loading continues, and InitializeAsync
            // catches and reports its own errors.
            InitializeAsync();
        }

        /// <summary>
        /// Runs from the generated SelectedPavilion setter; both refreshes are started without
        /// awaiting, so they run independently of each other.
        /// </summary>
        partial void OnSelectedPavilionChanged(Location oldValue, Location newValue)
        {
            RefreshProducts();
            RefreshWarehouses();
        }

        /// <summary>
        /// Rebuilds the unit options for the new product; with a null product the options end up
        /// empty.
        /// </summary>
        partial void OnSelectedProductChanged(Product oldValue, Product newValue)
        {
            RefreshHandlingUnitTypeOptions();
        }

        /// <summary>
        /// Order matters: the lookup entries must exist before any refresh uses them, and
        /// RefreshTerminal must set _terminalBuilding before RefreshData loads pavilions. Any
        /// failure, such as a missing code in a First lookup or a missing user, is logged and shown
        /// and skips the remaining steps.
        /// </summary>
        private async Task InitializeAsync()
        {
            try
            {
                // Throws when the session user cannot be found, which sends control straight to
                // the catch block.
                _user = await _userService.FindByIdAsync(_sessionManager.UserId.Value) ?? throw new Exception("Utilizador não encontrado");

                _documentStatuses = await _documentStatusService.GetAllAsync();
                // First throws if no status has this code; the same holds for the pallet,
                // hatchery, rawegg and GR lookups below.
                _closedDocumentStatus = _documentStatuses.First(ds => ds.Code == "finished");

                _eggProductionSystems = await _eggProductionSystemService.GetAllAsync();

                _handlingUnitTypes = await _handlingUnitTypeService.GetAllAsync();
                _palletHandlingUnitType = _handlingUnitTypes.First(hu => hu.Code == HandlingUnitType.Pallet);

                _lotTypes = await _lotTypeService.GetAllAsync();
                _hatcheryLotType = _lotTypes.First(lt => lt.Code == "hatchery");

                _productTypes = await _productTypeService.GetAllAsync();
                _rawEggType = _productTypes.First(p => p.Code == "rawegg");

                var documentTypes = await _documentTypeService.GetAllAsync();
                _grDocumentType = documentTypes.First(d => d.Code == "GR");

                // RefreshData loads employees again, along with UOMs, pavilions and warehouses.
                await RefreshEmployees();
                await RefreshTerminal();
                await RefreshData();

                // Takes the first option present at this point, or null when the list is empty.
                SelectedHandlingUnitTypeOption = HandlingUnitTypeOptions.FirstOrDefault();

                // Prefers the employee linked to the session user; otherwise falls back to the
                // first employee, or null for an empty list.
                var employee = Employees.FirstOrDefault(e => e.UserId == _user.Id);

                if (employee != null)
                    SelectedEmployee = employee;
                else
                    SelectedEmployee = Employees.FirstOrDefault();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Erro - {nameof(StockEntryViewModel)}.{nameof(InitializeAsync)}");

                _messageDialogManager.Show(ex.Message, $"Erro - {nameof(StockEntryViewModel)}.{nameof(InitializeAsync)}");
            }
        }

        /// <summary>
        /// Reloads the terminal, its series and its building; the building is the terminal's
        /// location or, if that has a parent, one level up. The .Value calls throw when the session
        /// or terminal lacks the id.
        /// </summary>
        protected async Task RefreshTerminal()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                _terminal = await _terminalService.FindByIdAsync(_sessionManager.TerminalId.Value);

                _terminalSeries = await _seriesService.FindByIdAsync(_terminal.SeriesId.Value);

                _terminalBuilding = await _locationService.FindByIdAsync(_terminal.LocationId.Value);
                if (_terminalBuilding.ParentId != null)
                    _terminalBuilding = await _locationService.FindByIdAsync(_terminalBuilding.ParentId.Value);
            });
        }

        /// <summary>
        /// Starts the four refreshes together and completes once all have finished; a failure in
        /// any one surfaces from Task.WhenAll.
        /// </summary>
        protected async Task RefreshData()
        {
            var tasks = new List<Task>() {
                RefreshEmployees(),
                RefreshUOMs(),
                RefreshPavilions(),
                RefreshWarehouses()
            };

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// The list is cleared before the fetch, so the selection is remembered by id, set to null
        /// while the list is rebuilt and restored only if that id is still present.
        /// </summary>
        protected async Task RefreshEmployees()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                Employees.Clear();
                var employees = await _employeeService.GetAllAsync();
                var selectedEmployeeId = SelectedEmployee?.Id;
                SelectedEmployee = null;

                foreach (var employee in employees)
                    Employees.Add(employee);

                if (selectedEmployeeId != null)
                    SelectedEmployee = Employees.FirstOrDefault(u => u.Id == selectedEmployeeId);
            });
        }

        /// <summary>
        /// Fetches pavilions with egg production in the terminal building, with Parent loaded for
        /// grouping. Setting the selection to null and back fires OnSelectedPavilionChanged on each
        /// change of value, so products and warehouses follow; if the old pavilion is gone the
        /// first one is chosen.
        /// </summary>
        protected async Task RefreshPavilions()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                var pavilions = (await _locationService.GetWithEggProductionInBuildingAsync(_terminalBuilding.Id.Value, ["Parent"])).ToList();
                var selectedPavilionId = SelectedPavilion?.Id;
                Pavilions.Clear();

                foreach (var pavilion in pavilions)
                    Pavilions.Add(pavilion);

                SelectedPavilion = null;

                if (selectedPavilionId != null)
                    SelectedPavilion = Pavilions.FirstOrDefault(p => p.Id == selectedPavilionId);

                if (SelectedPavilion == null && Pavilions.Count() > 0)
                    SelectedPavilion = Pavilions.FirstOrDefault();
            });
        }

        /// <summary>
        /// Lists stock locations in the building of the selected pavilion, using the pavilion's
        /// parent id or, for a pavilion without a parent, its own id. With no pavilion the list is
        /// left empty and the selection is left as it was.
        /// </summary>
        protected async Task RefreshWarehouses()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                Warehouses.Clear();

                if (SelectedPavilion == null)
                    return;

                var pavilionId = SelectedPavilion.ParentId ?? SelectedPavilion.Id;
                var warehouses = await _locationService.GetWithStockInBuildingAsync(pavilionId.Value, ["Parent"]);

                var selectedWarehouseId = SelectedWarehouse?.Id;

                SelectedWarehouse = null;
                // Cleared again after the await so the list holds only this fetch's results.
                Warehouses.Clear();

                foreach (var warehouse in warehouses)
                    Warehouses.Add(warehouse);

                if (selectedWarehouseId != null)
                    SelectedWarehouse = Warehouses.FirstOrDefault(w => w.Id == selectedWarehouseId);

                // Falls back to the first warehouse when the previous one is not in the new list.
                if (SelectedWarehouse == null && Warehouses.Count() > 0)
                    SelectedWarehouse = Warehouses.FirstOrDefault();
            });
        }

        /// <summary>
        /// The first character of the pavilion's producer code, read as a digit, picks the egg
        /// production system, so a code starting with '2' matches the system whose Code is 2. An
        /// empty code or a non-digit first character leaves the list empty.
        /// </summary>
        protected async Task RefreshProducts()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                if (SelectedPavilion == null || string.IsNullOrWhiteSpace(SelectedPavilion.EggProducerCode))
                {
                    Products.Clear();

                    return;
                }

                if (!int.TryParse(SelectedPavilion.EggProducerCode.AsSpan(0, 1), out var eggProductionSystemCode))
                {
                    Products.Clear();

                    return;
                }

                // First throws when no egg production system has that code.
                var eggProductionSystem = _eggProductionSystems.First(e => e.Code == eggProductionSystemCode);

                // Loads raw egg products with their UOM and egg production system included,
                // keeping only those of the matched system.
                var products = (await _productService.GetOfTypeAsync(_rawEggType.Id.Value, ["UOM", "EggProductionSystem"])).Where(p => p.EggProductionSystemId == eggProductionSystem.Id);
                var selectedProductId = SelectedProduct?.Id;

                Products.Clear();

                foreach (var product in products)
                    Products.Add(product);

                // Clearing then restoring the selection makes OnSelectedProductChanged rebuild the
                // options for the kept or first product.
                SelectedProduct = null;

                if (selectedProductId != null)
                    SelectedProduct = Products.FirstOrDefault(p => p.Id == selectedProductId);

                if (SelectedProduct == null && Products.Count() > 0)
                    SelectedProduct = Products.FirstOrDefault();
            });
        }

        /// <summary>
        /// Replaces the cached UOM list; the totals and labels read it on their next access, as no
        /// change notification is raised here.
        /// </summary>
        protected async Task RefreshUOMs()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                _uoms = await _uomService.GetAllAsync();
            });
        }

        /// <summary>
        /// With no product the list stays empty; otherwise mapped handling unit types come first,
        /// then the product's own UOM, then the other UOMs of its category.
        /// </summary>
        protected async Task RefreshHandlingUnitTypeOptions()
        {
            await UIThreadHelper.RunOnUIThreadAsync(async () =>
            {
                HandlingUnitTypeOptions.Clear();

                if (SelectedProduct == null)
                    return;

                var handlingUnitTypes = await _handlingUnitTypeService.GetAllAsync();

                foreach (var handlingUnitType in handlingUnitTypes)
                {
                    // All mappings are fetched again for each handling unit type and filtered to
                    // the selected product and this type; each match becomes one option.
                    var productHandlingUnitTypeMappings = (await _productHandlingUnitTypeMappingService.GetAllAsync())
                                                            .Where(m => m.ProductId == SelectedProduct.Id && m.HandlingUnitTypeId == handlingUnitType.Id)
                                                            .ToList();

                    foreach (var productHandlingUnitTypeMapping in productHandlingUnitTypeMappings)
                    {
                        // First throws when the mapping's UOM is not in _uoms, so UOMs must be
                        // loaded before options are built.
                        var uom = _uoms.First(u => u.Id == productHandlingUnitTypeMapping.UOMId);

                        HandlingUnitTypeOptions.Add(new HandlingUnitTypeOption
                        {
                            HandlingUnitType = handlingUnitType,
                            UOM = uom,
                            Name = $"{handlingUnitType.Name} - {productHandlingUnitTypeMapping.Quantity}",
                            Quantity = productHandlingUnitTypeMapping.Quantity
                        });
                    }
                }

                // Loose-unit option in the product's own UOM; its Quantity of 0 is never read,
                // because the quantity math only multiplies when HandlingUnitType is set.
                HandlingUnitTypeOptions.Add(new HandlingUnitTypeOption
                {
                    HandlingUnitType = null,
                    UOM = SelectedProduct.UOM,
                    Name = SelectedProduct.UOM.Name ?? "",
                    Quantity = 0
                });

                // Adds every other UOM of the same category, skipping the product's own UOM added
                // just above.
                foreach (var uom in _uoms.Where(u => u.CategoryId == SelectedProduct.UOM.CategoryId && u.Id != SelectedProduct.UOM.Id).ToList())
                {
                    HandlingUnitTypeOptions.Add(new HandlingUnitTypeOption
                    {
                        HandlingUnitType = null,
                        UOM = uom,
                        Name = uom.Name ?? "",
                        Quantity = 0
                    });
                }
            });
        }

        /// <summary>
        /// Checks in order and stops at the first failure, showing its message; unlike CanSave it
        /// also requires an employee and, for handling unit options, a whole quantity such as 4
        /// rather than 4.5.
        /// </summary>
        protected async Task<bool> Validate()
        {
            if (SelectedEmployee == null)
            {
                _messageDialogManager.Show("Funcionário vazio ou inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            if (SelectedPavilion == null)
            {
                _messageDialogManager.Show("Pavilhao origem vazio ou inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            if (SelectedWarehouse == null)
            {
                _messageDialogManager.Show("Armazem destino vazio ou inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            if (SelectedProduct == null)
            {
                _messageDialogManager.Show("Produto vazio ou inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            if (SelectedHandlingUnitTypeOption == null)
            {
                _messageDialogManager.Show("Unidade vazia ou inválida", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            if (ExpirationDays <= 0)
            {
                _messageDialogManager.Show("Dias Validade inválido", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            if (Quantity <= 0)
            {
                _messageDialogManager.Show("Quantidade inválida", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            // A handling unit quantity must be whole because Save turns it into that many lines.
            if (SelectedHandlingUnitTypeOption.HandlingUnitType != null && Quantity != Math.Floor(Quantity))
            {
                _messageDialogManager.Show("Quantidade inválida", "Erro validação", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
                return await Task.FromResult(false);
            }

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Shows the reprint dialog for GR documents with the terminal's label printer and report,
        /// a copy of the current warehouse list and the selected warehouse; the dialog comes from a
        /// factory resolved through ServiceLocator.
        /// </summary>
        [RelayCommand]
        protected void Reprint()
        {
            var viewModel = new ReprintLabelsViewModel(_grDocumentType, _terminal.LabelPrinter, _terminal.LabelReport, Warehouses.ToList(), SelectedWarehouse);

            var dialog = ServiceLocator.GetRequiredService<Func<ReprintLabelsViewModel, IReprintLabelsDialog>>().Invoke(viewModel);

            dialog.ShowDialog();
        }

        /// <summary>
        /// Re-runs Validate, then builds one finished GR document from the pavilion to the
        /// warehouse. A handling unit option with Quantity 4 gives four lines, each holding a
        /// quarter of GetSelectedUomQuantity; a loose-unit option gives one line with the whole
        /// amount. Each line gets its own lot and pallet handling unit, then the document is saved,
        /// synced and its labels printed.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanSave))]
        public async Task Save()
        {
            if (!await Validate())
                return;

            // Line count: one for loose units, otherwise the whole number of handling units that
            // Validate has checked.
            int quantity = 1;
            if (SelectedHandlingUnitTypeOption.HandlingUnitType != null)
                quantity = (int)Math.Floor(Quantity);

            // Divided by the line count to get the amount each line carries.
            var productQuantity = GetSelectedUomQuantity();
            productQuantity /= quantity;

            var document = new Document
            {
                SeriesId = _terminalSeries.Id,
                Date = DateTime.Now,
                LayDate = LayDate,
                ExpirationDate = LayDate.AddDays(ExpirationDays),
                DestinationLocationId = SelectedWarehouse.Id,
                OriginLocationId = SelectedPavilion.Id,
                DocumentTypeId = _grDocumentType.Id,
                DocumentStatusId = _closedDocumentStatus.Id,
                CreatedByEmployeeId = SelectedEmployee.Id,
                CreatedByUserId = _user.Id,
                DocumentLines = new List<DocumentLine>()
            };

            // Each iteration makes one line with a single allocation from the pavilion to a new
            // handling unit in the warehouse.
            for (int i = 0; i < quantity; i++)
            {
                var documentLine = new DocumentLine
                {
                    LineNumber = i + 1,
                    ProductId = SelectedProduct.Id,
                    UOMId = SelectedHandlingUnitTypeOption.UOM.Id,
                    Quantity = productQuantity,
                };

                // When the producer code's first character is not a digit, the product list is
                // cleared and Save returns before anything is stored.
                if (!int.TryParse(SelectedPavilion.EggProducerCode.AsSpan(0, 1), out var eggProductionSystemCode))
                {
                    Products.Clear();

                    return;
                }

                var eggProductionSystem = _eggProductionSystems.First(e => e.Code == eggProductionSystemCode);

                // A new hatchery lot for each line, built from the series, product, lay date and
                // producer code.
                var lot = LotHelperService.CreateHatcheryLot(_hatcheryLotType, _terminalSeries, SelectedProduct, LayDate, SelectedPavilion.EggProducerCode);

                // Uses the pallet type from initialization, not the selected option's type, and
                // takes the document's date.
                var handlingUnit = new HandlingUnit
                {
                    HandlingUnitTypeId = _palletHandlingUnitType.Id.Value,
                    SeriesId = _terminalSeries.Id,
                    SeriesCode = _terminalSeries.Code,
                    LocationCode = SelectedWarehouse.Code,
                    Date = document.Date
                };

                // The allocation copies product, quantity and UOM from its line, so the two carry
                // equal values.
                var documentLineAllocation = new DocumentLineAllocation
                {
                    OriginLocationId = SelectedPavilion.Id,
                    DestinationLocationId = SelectedWarehouse.Id,
                    ProductId = documentLine.ProductId,
                    Quantity = documentLine.Quantity,
                    DestinationHandlingUnit = handlingUnit,
                    Lot = lot,
                    UOMId = documentLine.UOMId,
                    LayDate = LayDate
                };

                documentLine.DocumentLineAllocations = new List<DocumentLineAllocation> { documentLineAllocation };

                document.DocumentLines.Add(documentLine);
            }

            // The saved document returned by the service replaces the local one and its Id is used
            // to sync and print; exceptions from these two calls are not caught here.
            document = await _documentService.SaveGRAsync(document);
            await _documentSynchronizer.TrySyncDocument(document.Id.Value);

            // Print errors are logged and shown but still lead to the success message, as the
            // document is already saved by this point.
            try
            {
                await _documentPrintingService.PrintLabels(document.Id.Value, _terminal.LabelPrinter, _terminal.LabelReport);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Erro impressão");

                _messageDialogManager.Show(ex.Message, "Erro impressão", MessageDialogButton.OK, MessageDialogIcon.Exclamation);
            }

            _messageDialogManager.Show("Documento criado com sucesso", "Sucesso", MessageDialogButton.OK, MessageDialogIcon.Information);
        }

        /// <summary>
        /// Drives SaveCommand's enabled state; the attributes on the selections, ExpirationDays and
        /// Quantity re-check it on change. The employee and whole-number checks are left to
        /// Validate.
        /// </summary>
        public bool CanSave()
        {
            return
                SelectedPavilion != null &&
                SelectedWarehouse != null &&
                SelectedProduct != null &&
                SelectedHandlingUnitTypeOption != null &&
                ExpirationDays > 0 &&
                Quantity > 0;
        }
    }
}
