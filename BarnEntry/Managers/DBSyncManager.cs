/*
 * Keeps a terminal's local database and the server in step through the API hub. Reference data
 * such as customers, products, locations, series and terminals is pulled from the server into
 * local repositories, while handling units, lots and documents are read locally and pushed to the
 * server. SyncAll runs the pulls in tiers, awaiting each tier before starting the next and running
 * the members of one tier together, then loads this terminal's record to learn its series, which
 * the handling unit and lot pushes use as a filter. Most pulls ask the local store for its last
 * update time and fetch either everything or only rows changed since then. Once SyncAll has
 * finished, every reconnection of the API client pushes handling units, lots and documents again,
 * and single documents can be pushed on demand with the handling units and lots they refer to.
 */
using BarnEntry.Configuration;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.Extensions.Logging;
using Microsoft.VisualBasic;
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Client.Managers;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BarnEntry.Managers
{
    /// <summary>
    /// One instance holds the terminal and series learned during SyncAll, so the handling unit and
    /// lot pushes depend on SyncAll having run on this same instance.
    /// </summary>
    public class DBSyncManager : IDocumentSynchronizer
    {
        private readonly IApiClient _apiClient;
        private readonly SessionManager _sessionManager;

        private readonly ICompanyRepository _companyRepository;
        private readonly ICustomerRepository _customerRepository;
        private readonly IDocumentRepository _documentRepository;
        private readonly IDriverRepository _driverRepository;
        private readonly IEggGradeRepository _eggGradeRepository;
        private readonly IEggProductionSystemRepository _eggProductionSystemRepository;
        private readonly IEggSizeRepository _eggSizeRepository;
        private readonly IEmployeeRepository _employeeRepository;
        private readonly ILocationRepository _locationRepository;
        private readonly ILocationTypeRepository _locationTypeRepository;
        private readonly ILogger<DBSyncManager> _logger;
        private readonly ILotRepository _lotRepository;
        private readonly ILotTypeRepository _lotTypeRepository;
        private readonly IHandlingUnitRepository _handlingUnitRepository;
        private readonly IHandlingUnitTypeRepository _handlingUnitTypeRepository;
        private readonly IProductRepository _productRepository;
        private readonly IProductHandlingUnitTypeMappingRepository _productHandlingUnitTypeMappingRepository;
        private readonly ISeriesRepository _seriesRepository;
        private readonly SettingsManager _settingsManager;
        private readonly ISupplierRepository _supplierRepository;
        private readonly ITerminalRepository _terminalRepository;
        private readonly ITerminalTemplateRepository _terminalTemplateRepository;
        private readonly IUOMCategoryRepository _uomCategoryRepository;
        private readonly IUOMRepository _uomRepository;
        private readonly IUserRepository _userRepository;
        private readonly IVehicleRepository _vehicleRepository;
        private readonly IDocumentService _documentService;
        private readonly Reporting.Interfaces.IReportFileService _reportFileService;

        /// <summary>
        /// Becomes true only at the end of a SyncAll that got through every tier without throwing;
        /// until then the Connected handler does nothing on reconnect.
        /// </summary>
        private bool _isInitialSyncDone = false;

        /// <summary>
        /// Loaded in SyncAll from the local terminal table after terminals have been pulled.
        /// </summary>
        private Terminal _terminal;
        /// <summary>
        /// Stays Guid.Empty until SyncAll reads it from the terminal; it is the filter for the
        /// handling unit and lot pushes.
        /// </summary>
        private Guid _seriesId;

        /// <summary>
        /// Read from the client on each access rather than stored, so every call goes to whatever
        /// hub the client exposes at that moment.
        /// </summary>
        private IApiHub _apiHub => _apiClient.Hub;

        public DBSyncManager(
            IApiClient apiClient, SessionManager sessionManager,

            ICompanyRepository companyRepository,
            ICustomerRepository customerRepository,
            IDocumentRepository documentRepository,
            IDocumentLineRepository documentLineRepository,
            IEggGradeRepository eggGradeRepository,
            IEggProductionSystemRepository eggProductionSystemRepository,
            IEggSizeRepository eggSizeRepository,
            IEmployeeRepository employeeRepository,
            ILocationRepository locationRepository,
            ILocationTypeRepository locationTypeRepository,
            ILogger<DBSyncManager> logger,
            ILotRepository lotRepository,
            ILotTypeRepository lotTypeRepository,
            IHandlingUnitRepository handlingUnitRepository,
            IHandlingUnitTypeRepository handlingUnitTypeRepository,
            IProductHandlingUnitTypeMappingRepository productHandlingUnitTypeMappingRepository,
            IDriverRepository driverRepository,
            IProductRepository productRepository,
            ISeriesRepository seriesRepository,
            SettingsManager settingsManager,
            ISupplierRepository supplierRepository,
            ITerminalRepository terminalRepository,
            ITerminalTemplateRepository terminalTemplateRepository,
            IUOMCategoryRepository uomCategoryRepository,
            IUOMRepository uomRepository,
            IUserRepository userRepository,
            IVehicleRepository vehicleRepository,
            IDocumentService documentService,
            Reporting.Interfaces.IReportFileService reportFileService
        )
        {
            _apiClient = apiClient;
            _sessionManager = sessionManager;

            _companyRepository = companyRepository;
            _customerRepository = customerRepository;
            _documentRepository = documentRepository;
            _driverRepository = driverRepository;
            _eggGradeRepository = eggGradeRepository;
            _eggProductionSystemRepository = eggProductionSystemRepository;
            _eggSizeRepository = eggSizeRepository;
            _employeeRepository = employeeRepository;
            _handlingUnitRepository = handlingUnitRepository;
            _locationRepository = locationRepository;
            _locationTypeRepository = locationTypeRepository;
            _logger = logger;
            _lotRepository = lotRepository;
            _lotTypeRepository = lotTypeRepository;
            _productHandlingUnitTypeMappingRepository = productHandlingUnitTypeMappingRepository;
            _handlingUnitTypeRepository = handlingUnitTypeRepository;
            _productRepository = productRepository;
            _seriesRepository = seriesRepository;
            _settingsManager = settingsManager;
            _supplierRepository = supplierRepository;
            _terminalRepository = terminalRepository;
            _terminalTemplateRepository = terminalTemplateRepository;

            _uomCategoryRepository = uomCategoryRepository;
            _uomRepository = uomRepository;
            _userRepository = userRepository;
            _vehicleRepository = vehicleRepository;
            _documentService = documentService;
            _reportFileService = reportFileService;

            // Subscribed here, but the guard below means a reconnect before the first full sync
            // pushes nothing, so the series filter is never used while still empty.
            _apiClient.Connected += async () =>
            {
                if (_isInitialSyncDone)
                {
                    // Handling units and lots are pushed together, and documents only after both
                    // finish, in the same order SyncAll uses.
                    await Task.WhenAll(SyncHandlingUnits(), SyncLots());
                    await SyncDocuments();
                }
            };
        }

        /// <summary>
        /// Pulls run tier by tier; within a tier Task.WhenAll runs the calls concurrently, and if
        /// any call throws, the await rethrows once all of them have ended, so no later tier runs
        /// and the initial-sync flag stays false.
        /// </summary>
        public async Task SyncAll()
        {
            // -1 ParentIds: No
            var appSettings = _settingsManager.LoadSettings();
            // Guid.Parse throws FormatException when the setting is not a valid GUID, which stops
            // the sync before any network call is made.
            var terminalId = Guid.Parse(appSettings.TerminalId);

            await Task.WhenAll(
                SyncReportFiles(),
                SyncUsers()
            );

            // 0 ParentIds: No
            await Task.WhenAll(
                SyncCompany(),
                SyncCustomers(),
                SyncEggGrades(),
                SyncEggProductionSystems(),
                SyncEggSizes(),
                SyncEmployees(),
                SyncHandlingUnitTypes(),
                SyncLocationTypes(),
                SyncLotTypes(),
                SyncSeries(),
                SyncSuppliers(),
                SyncTerminalTemplates(),
                SyncUOMCategories(),
                SyncVehicles()
            );

            // 1 ParentIds: No
            await Task.WhenAll(
                SyncDrivers(),
                SyncLocations(),
                SyncUOMs()
            );

            // 2 ParentIds: No
            await Task.WhenAll(
                SyncProducts()
            );

            // 3 ParentIds: No
            await Task.WhenAll(
               SyncProductHandlingUnitTypeMappings()
            );

            // Need Serie and Other Stuffs
            await Task.WhenAll(
               SyncTerminals()
            );
            // The terminal row can only be read here because SyncTerminals has already stored it
            // locally.
            _terminal = await _terminalRepository.FindByIdAsync(terminalId);
            // Value throws InvalidOperationException when the terminal has no series, which ends
            // the sync before any push.
            _seriesId = _terminal.SeriesId.Value;

            // 4 ParentIds: Yes
            await Task.WhenAll(
                SyncHandlingUnits(),
                SyncLots()
            );

            // Documents are pushed last, after the handling units and lots that their allocations
            // can name.
            await Task.WhenAll(
                SyncDocuments()
            );

            // Reached only when every tier succeeded; from now on the Connected handler pushes on
            // each reconnect.
            _isInitialSyncDone = true;
        }
        /// <summary>
        /// The company is fetched whole on every call, with no timestamp check, and handed to the
        /// repository as a one-element list.
        /// </summary>
        public async Task SyncCompany()
        {
            var company = await _apiHub.Company_GetAsync();
            await _companyRepository.SyncManyAsync([company]);
        }
        /// <summary>
        /// Pull pattern shared by most methods below: ask the local repository for its latest
        /// update time, fetch from the server either everything or only the changes, and pass the
        /// result to SyncManyAsync.
        /// </summary>
        public async Task SyncCustomers()
        {
            // A null timestamp leaves nothing to compare with, so the full list is fetched; if the
            // repository returns 08:30, the server is asked only for rows updated since 08:30.
            var localLastUpdatedAt = await _customerRepository.GetLastUpdatedAt();

            List<Customer> customers;
            if (localLastUpdatedAt == null)
                customers = await _apiHub.Customer_GetAllAsync();
            else
                customers = await _apiHub.Customer_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            // The list is handed over even when it is empty; how rows are merged is up to
            // SyncManyAsync.
            await _customerRepository.SyncManyAsync(customers);
        }
        /// <summary>
        /// Same pull pattern as SyncCustomers, applied to egg grades.
        /// </summary>
        public async Task SyncEggGrades()
        {
            var localLastUpdatedAt = await _eggGradeRepository.GetLastUpdatedAt();

            List<EggGrade> eggGrades;
            if (localLastUpdatedAt == null)
                eggGrades = await _apiHub.EggGrade_GetAllAsync();
            else
                eggGrades = await _apiHub.EggGrade_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _eggGradeRepository.SyncManyAsync(eggGrades);
        }
        /// <summary>
        /// Same pull pattern, applied to egg production systems.
        /// </summary>
        public async Task SyncEggProductionSystems()
        {
            var localLastUpdatedAt = await _eggProductionSystemRepository.GetLastUpdatedAt();

            List<EggProductionSystem> eggProductionSystems;
            if (localLastUpdatedAt == null)
                eggProductionSystems = await _apiHub.EggProductionSystem_GetAllAsync();
            else
                eggProductionSystems = await _apiHub.EggProductionSystem_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _eggProductionSystemRepository.SyncManyAsync(eggProductionSystems);
        }
        /// <summary>
        /// Same pull pattern, applied to egg sizes.
        /// </summary>
        public async Task SyncEggSizes()
        {
            var localLastUpdatedAt = await _eggSizeRepository.GetLastUpdatedAt();

            List<EggSize> eggSizes;
            if (localLastUpdatedAt == null)
                eggSizes = await _apiHub.EggSize_GetAllAsync();
            else
                eggSizes = await _apiHub.EggSize_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _eggSizeRepository.SyncManyAsync(eggSizes);
        }
        /// <summary>
        /// Same pull pattern, applied to employees.
        /// </summary>
        public async Task SyncEmployees()
        {
            var localLastUpdatedAt = await _employeeRepository.GetLastUpdatedAt();

            List<Employee> employees;
            if (localLastUpdatedAt == null)
                employees = await _apiHub.Employee_GetAllAsync();
            else
                employees = await _apiHub.Employee_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _employeeRepository.SyncManyAsync(employees);
        }
        /// <summary>
        /// Runs the other way from the pulls: handling units are read from the local repository and
        /// sent to the server.
        /// </summary>
        public async Task SyncHandlingUnits()
        {
            // Limits the read to this terminal's series, which SyncAll loads before it first calls
            // this method.
            HandlingUnitFilter filter = new()
            {
                SeriesId = _seriesId
            };

            // With the timestamp held at null the first branch is taken, so each call reads and
            // sends every handling unit of the series.
            DateTime? localLastUpdatedAt = null;

            List<HandlingUnit> handlingUnits;
            if (localLastUpdatedAt == null)
                handlingUnits = await _handlingUnitRepository.GetAllAsync(filter);
            else
                handlingUnits = await _handlingUnitRepository.GetUpdatedSinceAsync(localLastUpdatedAt.Value, filter);
            // The hub is called only when there is at least one handling unit to send.
            if(handlingUnits.Count > 0)
                await _apiHub.HandlingUnit_SyncManyAsync(handlingUnits);
        }
        /// <summary>
        /// Same pull pattern, applied to location types, in the first parentless tier of SyncAll.
        /// </summary>
        public async Task SyncLocationTypes()
        {
            var localLastUpdatedAt = await _locationTypeRepository.GetLastUpdatedAt();

            List<LocationType> locationTypes;
            if (localLastUpdatedAt == null)
                locationTypes = await _apiHub.LocationType_GetAllAsync();
            else
                locationTypes = await _apiHub.LocationType_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _locationTypeRepository.SyncManyAsync(locationTypes);
        }
        /// <summary>
        /// Same pull pattern, applied to lot types.
        /// </summary>
        public async Task SyncLotTypes()
        {
            var localLastUpdatedAt = await _lotTypeRepository.GetLastUpdatedAt();

            List<LotType> lotTypes;
            if (localLastUpdatedAt == null)
                lotTypes = await _apiHub.LotType_GetAllAsync();
            else
                lotTypes = await _apiHub.LotType_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _lotTypeRepository.SyncManyAsync(lotTypes);
        }
        /// <summary>
        /// Same pull pattern, applied to units of measure; SyncAll runs it one tier after
        /// SyncUOMCategories.
        /// </summary>
        public async Task SyncUOMs()
        {
            var localLastUpdatedAt = await _uomRepository.GetLastUpdatedAt();

            List<UOM> uoms;
            if (localLastUpdatedAt == null)
                uoms = await _apiHub.UOM_GetAllAsync();
            else
                uoms = await _apiHub.UOM_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _uomRepository.SyncManyAsync(uoms);
        }
        /// <summary>
        /// Same pull pattern, applied to drivers, in the tier after vehicles and employees.
        /// </summary>
        public async Task SyncDrivers()
        {
            var localLastUpdatedAt = await _driverRepository.GetLastUpdatedAt();

            List<Driver> drivers;
            if (localLastUpdatedAt == null)
                drivers = await _apiHub.Driver_GetAllAsync();
            else
                drivers = await _apiHub.Driver_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _driverRepository.SyncManyAsync(drivers);
        }
        /// <summary>
        /// Same pull pattern, but the fetched locations are stored in two passes split by whether
        /// they have a parent.
        /// </summary>
        public async Task SyncLocations()
        {
            var localLastUpdatedAt = await _locationRepository.GetLastUpdatedAt();

            List<Location> allLocations;
            if (localLastUpdatedAt == null)
                allLocations = await _apiHub.Location_GetAllAsync();
            else
                allLocations = await _apiHub.Location_GetUpdatedSinceAsync(localLastUpdatedAt.Value);


            // Example: a batch with A (no parent) and B (parent A) puts A here and B in the
            // sub-location list.
            var mainLocations = allLocations
                .Where(l => l.ParentId == null)
                .ToList();

            var subLocations = allLocations
                .Where(l => l.ParentId != null)
                .ToList();

            // The awaits are sequential, so A above is stored before B is, and B's parent row is
            // already in place when it is written.
            await _locationRepository.SyncManyAsync(mainLocations); // Sync mains location first
            await _locationRepository.SyncManyAsync(subLocations); // then sub-locations
        }
        /// <summary>
        /// Same pull pattern, applied to handling unit types.
        /// </summary>
        public async Task SyncHandlingUnitTypes()
        {
            var localLastUpdatedAt = await _handlingUnitTypeRepository.GetLastUpdatedAt();

            List<HandlingUnitType> handlingUnitTypes;
            if (localLastUpdatedAt == null)
                handlingUnitTypes = await _apiHub.HandlingUnitType_GetAllAsync();
            else
                handlingUnitTypes = await _apiHub.HandlingUnitType_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _handlingUnitTypeRepository.SyncManyAsync(handlingUnitTypes);
        }
        /// <summary>
        /// Same pull pattern, applied to product to handling unit type mappings, in the tier after
        /// products.
        /// </summary>
        public async Task SyncProductHandlingUnitTypeMappings()
        {
            var localLastUpdatedAt = await _productHandlingUnitTypeMappingRepository.GetLastUpdatedAt();

            List<ProductHandlingUnitTypeMapping> productHandlingUnitTypeMappings;
            if (localLastUpdatedAt == null)
                productHandlingUnitTypeMappings = await _apiHub.ProductHandlingUnitTypeMapping_GetAllAsync();
            else
                productHandlingUnitTypeMappings = await _apiHub.ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _productHandlingUnitTypeMappingRepository.SyncManyAsync(productHandlingUnitTypeMappings);
        }
        /// <summary>
        /// Same pull pattern, applied to products, in the tier after units of measure and
        /// locations.
        /// </summary>
        public async Task SyncProducts()
        {
            var localLastUpdatedAt = await _productRepository.GetLastUpdatedAt();

            List<Product> products;
            if (localLastUpdatedAt == null)
                products = await _apiHub.Product_GetAllAsync();
            else
                products = await _apiHub.Product_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _productRepository.SyncManyAsync(products);
        }
        /// <summary>
        /// Same pull pattern, applied to series; it runs before terminals, whose series id SyncAll
        /// later reads.
        /// </summary>
        public async Task SyncSeries()
        {
            var localLastUpdatedAt = await _seriesRepository.GetLastUpdatedAt();

            List<Series> series;
            if (localLastUpdatedAt == null)
                series = await _apiHub.Series_GetAllAsync();
            else
                series = await _apiHub.Series_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _seriesRepository.SyncManyAsync(series);
        }
        /// <summary>
        /// Same pull pattern, applied to suppliers.
        /// </summary>
        public async Task SyncSuppliers()
        {
            var localLastUpdatedAt = await _supplierRepository.GetLastUpdatedAt();

            List<Supplier> suppliers;
            if (localLastUpdatedAt == null)
                suppliers = await _apiHub.Supplier_GetAllAsync();
            else
                suppliers = await _apiHub.Supplier_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _supplierRepository.SyncManyAsync(suppliers);
        }
        /// <summary>
        /// Same pull pattern, applied to terminals; SyncAll awaits it before reading this
        /// terminal's own row.
        /// </summary>
        public async Task SyncTerminals()
        {
            var localLastUpdatedAt = await _terminalRepository.GetLastUpdatedAt();

            List<Terminal> terminals;
            if (localLastUpdatedAt == null)
                terminals = await _apiHub.Terminal_GetAllAsync();
            else
                terminals = await _apiHub.Terminal_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _terminalRepository.SyncManyAsync(terminals);
        }
        /// <summary>
        /// Same pull pattern, applied to terminal templates.
        /// </summary>
        public async Task SyncTerminalTemplates()
        {
            var localLastUpdatedAt = await _terminalTemplateRepository.GetLastUpdatedAt();

            List<TerminalTemplate> terminalTemplates;
            if (localLastUpdatedAt == null)
                terminalTemplates = await _apiHub.TerminalTemplate_GetAllAsync();
            else
                terminalTemplates = await _apiHub.TerminalTemplate_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _terminalTemplateRepository.SyncManyAsync(terminalTemplates);
        }
        /// <summary>
        /// Same pull pattern, applied to users, in the first tier alongside report files.
        /// </summary>
        public async Task SyncUsers()
        {
            var localLastUpdatedAt = await _userRepository.GetLastUpdatedAt();

            List<User> users;
            if (localLastUpdatedAt == null)
                users = await _apiHub.User_GetAllAsync();
            else
                users = await _apiHub.User_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _userRepository.SyncManyAsync(users);
        }
        /// <summary>
        /// Same pull pattern, applied to unit of measure categories.
        /// </summary>
        public async Task SyncUOMCategories()
        {
            var localLastUpdatedAt = await _uomCategoryRepository.GetLastUpdatedAt();

            List<UOMCategory> uomCategories;
            if (localLastUpdatedAt == null)
                uomCategories = await _apiHub.UOMCategory_GetAllAsync();
            else
                uomCategories = await _apiHub.UOMCategory_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _uomCategoryRepository.SyncManyAsync(uomCategories);
        }
        /// <summary>
        /// Same pull pattern, applied to vehicles.
        /// </summary>
        public async Task SyncVehicles()
        {
            var localLastUpdatedAt = await _vehicleRepository.GetLastUpdatedAt();

            List<Vehicle> vehicles;
            if (localLastUpdatedAt == null)
                vehicles = await _apiHub.Vehicle_GetAllAsync();
            else
                vehicles = await _apiHub.Vehicle_GetUpdatedSinceAsync(localLastUpdatedAt.Value);

            await _vehicleRepository.SyncManyAsync(vehicles);
        }
        /// <summary>
        /// Pushes lots the same way SyncHandlingUnits pushes handling units: read locally, filtered
        /// by the terminal's series, sent only when the list is not empty.
        /// </summary>
        public async Task SyncLots()
        {
            LotFilter filter = new()
            {
                SeriesId = _seriesId
            };

            // Held at null, so each call reads and sends every lot of the series.
            DateTime? localLastUpdatedAt = null;

            List<Lot> lots;
            if (localLastUpdatedAt == null)
                lots = await _lotRepository.GetAllAsync(filter);
            else
                lots = await _lotRepository.GetUpdatedSinceAsync(localLastUpdatedAt.Value, filter);

            if (lots.Count > 0)
                await _apiHub.Lot_SyncManyAsync(lots);
        }
        /// <summary>
        /// Pushes local documents, each with its lines and their allocations, to the server.
        /// </summary>
        public async Task SyncDocuments()
        {
            // Navigation paths loaded with each document: its lines, and the allocations of each
            // line.
            var paths = new string[]
            {
                nameof(Document.DocumentLines),
                "DocumentLines.DocumentLineAllocations",
            };

            // Held at null, so each call reads every local document; unlike handling units and
            // lots, no series filter is applied.
            DateTime? localLastUpdatedAt = null;

            List<Document> documents;
            if (localLastUpdatedAt == null)
                documents = await _documentRepository.GetAllAsync(paths);
            else
                documents = await _documentRepository.GetUpdatedSinceAsync(localLastUpdatedAt.Value, paths);

            if (documents.Count > 0)
                await _apiHub.Document_SyncManyAsync(documents);
        }
        /// <summary>
        /// Pushes one document and whatever the document service returns with it, after first
        /// sending the handling units and lots named by their allocations; returns the list the
        /// server gives back for the documents.
        /// </summary>
        public async Task<List<Document>> SyncDocumentWithRelated(Guid documentId)
        {
            var paths = new string[]
            {
                            nameof(Document.DocumentLines),
                            "DocumentLines.DocumentLineAllocations",
            };
            // The service can return more than one document; all of them feed the id collection
            // below and are sent together at the end.
            var documents = await _documentService.GetDocumentWithRelatedList(documentId, paths);

            // sync handling unit
            var handlingUnitIdsToSync = documents
                .SelectMany(d => d.DocumentLines)
                .SelectMany(dl => dl.DocumentLineAllocations)
                .SelectMany(dla => new Guid?[] { dla.DestinationHandlingUnitId, dla.OriginHandlingUnitId })
                .Where(id => id.HasValue)
                .Select(id => id.Value)
                .Distinct()
                .ToList();
            // These are sent before the documents, so when the documents arrive the units they
            // name have already been pushed.
            var handlingUnitsToSync = await _handlingUnitRepository.GetByIdsAsync(handlingUnitIdsToSync);
            if (handlingUnitsToSync.Count > 0)
                await _apiHub.HandlingUnit_SyncManyAsync(handlingUnitsToSync);

            // sync lot
            var lotIdsToSync = documents
                .SelectMany(d => d.DocumentLines)
                .SelectMany(dl => dl.DocumentLineAllocations)
                .Select(dla => dla.LotId)
                .Where(id => id.HasValue)
                .Select(id => id.Value)
                .Distinct()
                .ToList();
            var lotsToSync = await _lotRepository.GetByIdsAsync(lotIdsToSync);
            if (lotsToSync.Count > 0)
                await _apiHub.Lot_SyncManyAsync(lotsToSync);

            // Sent even when the list is empty; the caller gets the server's result list as is.
            return await _apiHub.Document_SyncManyAsync(documents);
        }
        /// <summary>
        /// Pushes a single document with its lines and allocations, without sending the handling
        /// units or lots it refers to.
        /// </summary>
        public async Task<List<Document>> SyncDocument(Guid documentId)
        {
            var paths = new string[]
            {
                nameof(Document.DocumentLines),
                "DocumentLines.DocumentLineAllocations",
            };
            var document = await _documentRepository.FindByIdAsync(documentId, paths);
            // The document is wrapped in a one-element collection because the hub accepts only
            // lists.
            return await _apiHub.Document_SyncManyAsync([document]);
        }
        /// <summary>
        /// Wraps SyncDocumentWithRelated in a non-throwing call whose result tells whether the push
        /// went through.
        /// </summary>
        public async Task<bool> TrySyncDocument(Guid documentId)
        {
            // Returns false at once while the client is offline, so no repository read or hub call
            // is made.
            if (!_apiClient.IsConnected)
                return false;
            // Any exception from reading or pushing is caught and turned into false, so callers
            // see only the boolean.
            try
            {
                var documents = await SyncDocumentWithRelated(documentId);
                // True only when the server returned at least one document; an empty result counts
                // as a failure.
                return documents.Count >= 1;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Pulls report files like the other reference data, but through the report file service,
        /// and logs the timestamp used and how many files came back.
        /// </summary>
        public async Task SyncReportFiles()
        {
            // Null means no local report file timestamp, which selects the full download below.
            var localLastUpdatedAt = await _reportFileService.GetLastUpdatedAt();

            List<ReportFile> reportFilesToUpdate;
            // The same true argument is passed on both branches, so the two fetches differ only in
            // the since-time.
            if (localLastUpdatedAt == null)
            {
                _logger.LogInformation("SyncReportFiles: localLastUpdatedAt is null");
                // First-time :
                reportFilesToUpdate = await _apiHub.ReportFile_GetAllAsync(true);
            }
            else
            {
                _logger.LogInformation($"SyncReportFiles: localLastUpdatedAt is {localLastUpdatedAt}");
                // Partial update :
                reportFilesToUpdate = await _apiHub.ReportFile_GetUpdatedSinceAsync(localLastUpdatedAt.Value, true);
            }
            // The count is logged before storing, so a zero here shows the server returned nothing
            // new.
            _logger.LogInformation($"SyncReportFiles: reportFilesToUpdate.Count is {reportFilesToUpdate.Count}");
            // The fetched list, possibly empty, is handed to the service to store locally.
            await _reportFileService.SyncManyAsync(reportFilesToUpdate);
        }
    }
}
