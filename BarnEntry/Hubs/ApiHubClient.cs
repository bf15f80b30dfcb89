/*
 * Implements IApiHubClient by turning each incoming call into a created, updated, deleted or
 * count-only changed event raised on the local IEntityEventStore. Some handlers first await a
 * DBSyncManager refresh and only then raise the event, so subscribers run after that refresh has
 * finished: those for companies, drivers, handling unit types, location types, locations,
 * products, mappings, report files, series, terminals, terminal templates, UOMs and vehicles. The
 * customer, document, egg grader, employee, supplier and user handlers only raise events. The two
 * constructor dependencies are shared by every handler, and the class holds no other state.
 */
using BarnEntry.Managers;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace BarnEntry.Hubs;

public class ApiHubClient : IApiHubClient
{
    /// <summary>
    /// Every handler ends by raising one event here. The event carries the received entity or, for
    /// the bulk handlers, only the three counts.
    /// </summary>
    private readonly IEntityEventStore _entityEventStore;
    /// <summary>
    /// Used only by the handlers that sync. Each sync call takes no argument, so the received
    /// entity plays no part in it.
    /// </summary>
    private readonly DBSyncManager _dbSyncManager;

    public ApiHubClient(IEntityEventStore entityEventStore, DBSyncManager dbSyncManager) {
        _entityEventStore = entityEventStore;
        _dbSyncManager = dbSyncManager;
    }

    /// <summary>
    /// Company has only an update handler here. SyncCompany completes before the event, so a
    /// failing sync throws to the caller and no event is raised.
    /// </summary>
    public async Task Company_Updated(Company company)
    {
        await _dbSyncManager.SyncCompany();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Company>(company));
    }

    /// <summary>
    /// Customer handlers never sync; nothing local is refreshed by this class before the event.
    /// </summary>
    public async Task Customer_Created(Customer customer)
    {
        await _entityEventStore.Raise(new EntityCreatedEvent<Customer>(customer));
    }

    public async Task Customer_Deleted(Customer customer)
    {
        await _entityEventStore.Raise(new EntityDeletedEvent<Customer>(customer));
    }

    public async Task Customer_Updated(Customer customer)
    {
        await _entityEventStore.Raise(new EntityUpdatedEvent<Customer>(customer));
    }

    /// <summary>
    /// Carries only counts, passed through in order. For example, (2, 5, 0) means two created, five
    /// updated and none deleted; there is no entity and no sync.
    /// </summary>
    public async Task Customers_Changed(int createdCount, int updatedCount, int deletedCount) {
        await _entityEventStore.Raise(new EntitiesChangedEvent<Customer>(createdCount, updatedCount, deletedCount));
    }
    
    /// <summary>
    /// Documents have only created and updated handlers here, and both only raise events.
    /// </summary>
    public async Task Document_Created(Document document) {
        await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
    }

    public async Task Document_Updated(Document document) {
        await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));
    }

    /// <summary>
    /// Reloads all drivers through SyncDrivers before raising the event; Driver_Updated and
    /// Driver_Deleted keep the same order.
    /// </summary>
    public async Task Driver_Created(Driver driver)
    {
        await _dbSyncManager.SyncDrivers();
        await _entityEventStore.Raise(new EntityCreatedEvent<Driver>(driver));
    }

    public async Task Driver_Updated(Driver driver)
    {
        await _dbSyncManager.SyncDrivers();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Driver>(driver));
    }

    public async Task Driver_Deleted(Driver driver)
    {
        await _dbSyncManager.SyncDrivers();
        await _entityEventStore.Raise(new EntityDeletedEvent<Driver>(driver));
    }

    /// <summary>
    /// Unlike the bulk handlers for customers, employees, products, suppliers and vehicles, this
    /// one refreshes drivers before raising the count event.
    /// </summary>
    public async Task Drivers_Changed(int createdCount, int updatedCount, int deletedCount)
    {
        await _dbSyncManager.SyncDrivers();
        await _entityEventStore.Raise(new EntitiesChangedEvent<Driver>(createdCount, updatedCount, deletedCount));
    }

    /// <summary>
    /// Egg grader changes only raise events, with no local refresh.
    /// </summary>
    public async Task EggGrader_Created(EggGrader eggGrader)
    {
        await _entityEventStore.Raise(new EntityCreatedEvent<EggGrader>(eggGrader));
    }

    public async Task EggGrader_Deleted(EggGrader eggGrader)
    {
        await _entityEventStore.Raise(new EntityDeletedEvent<EggGrader>(eggGrader));
    }

    public async Task EggGrader_Updated(EggGrader eggGrader)
    {
        await _entityEventStore.Raise(new EntityUpdatedEvent<EggGrader>(eggGrader));
    }

    /// <summary>
    /// Employee handlers, including Employees_Changed, raise events without syncing.
    /// </summary>
    public async Task Employee_Created(Employee employee)
    {
        await _entityEventStore.Raise(new EntityCreatedEvent<Employee>(employee));
    }

    public async Task Employee_Deleted(Employee employee)
    {
        await _entityEventStore.Raise(new EntityDeletedEvent<Employee>(employee));
    }

    public async Task Employee_Updated(Employee employee)
    {
        await _entityEventStore.Raise(new EntityUpdatedEvent<Employee>(employee));
    }

    public async Task Employees_Changed(int createdCount, int updatedCount, int deletedCount) {
        await _entityEventStore.Raise(new EntitiesChangedEvent<Employee>(createdCount, updatedCount, deletedCount));
    }

    /// <summary>
    /// The sync reloads the handling unit types as a whole and ignores the received instance, which
    /// only travels inside the event.
    /// </summary>
    public async Task HandlingUnitType_Created(HandlingUnitType handlingUnitType)
    {
        await _dbSyncManager.SyncHandlingUnitTypes();
        await _entityEventStore.Raise(new EntityCreatedEvent<HandlingUnitType>(handlingUnitType));
    }

    public async Task HandlingUnitType_Updated(HandlingUnitType handlingUnitType)
    {
        await _dbSyncManager.SyncHandlingUnitTypes();
        await _entityEventStore.Raise(new EntityUpdatedEvent<HandlingUnitType>(handlingUnitType));
    }

    public async Task HandlingUnitType_Deleted(HandlingUnitType handlingUnitType)
    {
        await _dbSyncManager.SyncHandlingUnitTypes();
        await _entityEventStore.Raise(new EntityDeletedEvent<HandlingUnitType>(handlingUnitType));
    }

    /// <summary>
    /// Each location type handler awaits SyncLocationTypes first; an exception from it means the
    /// event is never raised.
    /// </summary>
    public async Task LocationType_Created(LocationType locationType)
    {
        await _dbSyncManager.SyncLocationTypes();
        await _entityEventStore.Raise(new EntityCreatedEvent<LocationType>(locationType));
    }

    public async Task LocationType_Deleted(LocationType locationType)
    {
        await _dbSyncManager.SyncLocationTypes();
        await _entityEventStore.Raise(new EntityDeletedEvent<LocationType>(locationType));
    }

    public async Task LocationType_Updated(LocationType locationType)
    {
        await _dbSyncManager.SyncLocationTypes();
        await _entityEventStore.Raise(new EntityUpdatedEvent<LocationType>(locationType));
    }

    /// <summary>
    /// Location changes sync locations only; location types have their own handlers above.
    /// </summary>
    public async Task Location_Created(Location location)
    {
        await _dbSyncManager.SyncLocations();
        await _entityEventStore.Raise(new EntityCreatedEvent<Location>(location));
    }

    public async Task Location_Deleted(Location location)
    {
        await _dbSyncManager.SyncLocations();
        await _entityEventStore.Raise(new EntityDeletedEvent<Location>(location));
    }

    public async Task Location_Updated(Location location)
    {
        await _dbSyncManager.SyncLocations();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Location>(location));
    }

    /// <summary>
    /// Single product changes reload products before raising the event, while Products_Changed
    /// below raises without syncing.
    /// </summary>
    public async Task Product_Created(Product product)
    {
        await _dbSyncManager.SyncProducts();
        await _entityEventStore.Raise(new EntityCreatedEvent<Product>(product));
    }

    public async Task Product_Deleted(Product product)
    {
        await _dbSyncManager.SyncProducts();
        await _entityEventStore.Raise(new EntityDeletedEvent<Product>(product));
    }

    public async Task Product_Updated(Product product)
    {
        await _dbSyncManager.SyncProducts();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Product>(product));
    }

    /// <summary>
    /// Bulk product counts go straight to the event store; no SyncProducts call is made here.
    /// </summary>
    public async Task Products_Changed(int createdCount, int updatedCount, int deletedCount) {
        await _entityEventStore.Raise(new EntitiesChangedEvent<Product>(createdCount, updatedCount, deletedCount));
    }

    /// <summary>
    /// Mapping changes reload only the mappings through SyncProductHandlingUnitTypeMappings, not
    /// products or handling unit types.
    /// </summary>
    public async Task ProductHandlingUnitTypeMapping_Created(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
    {
        await _dbSyncManager.SyncProductHandlingUnitTypeMappings();
        await _entityEventStore.Raise(new EntityCreatedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
    }

    public async Task ProductHandlingUnitTypeMapping_Updated(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
    {
        await _dbSyncManager.SyncProductHandlingUnitTypeMappings();
        await _entityEventStore.Raise(new EntityUpdatedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
    }

    public async Task ProductHandlingUnitTypeMapping_Deleted(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
    {
        await _dbSyncManager.SyncProductHandlingUnitTypeMappings();
        await _entityEventStore.Raise(new EntityDeletedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
    }

    /// <summary>
    /// Report file handlers reload report files before each event, in the same order as the other
    /// synced types.
    /// </summary>
    public async Task ReportFile_Created(ReportFile reportFile) {
        await _dbSyncManager.SyncReportFiles();
        await _entityEventStore.Raise(new EntityCreatedEvent<ReportFile>(reportFile));
    }

    public async Task ReportFile_Updated(ReportFile reportFile) {
        await _dbSyncManager.SyncReportFiles();
        await _entityEventStore.Raise(new EntityUpdatedEvent<ReportFile>(reportFile));
    }

    public async Task ReportFile_Deleted(ReportFile reportFile) {
        await _dbSyncManager.SyncReportFiles();
        await _entityEventStore.Raise(new EntityDeletedEvent<ReportFile>(reportFile));
    }

    /// <summary>
    /// Series handlers await SyncSeries, then raise the event with the received series.
    /// </summary>
    public async Task Series_Created(Series series)
    {
        await _dbSyncManager.SyncSeries();
        await _entityEventStore.Raise(new EntityCreatedEvent<Series>(series));
    }

    public async Task Series_Deleted(Series series)
    {
        await _dbSyncManager.SyncSeries();
        await _entityEventStore.Raise(new EntityDeletedEvent<Series>(series));
    }

    public async Task Series_Updated(Series series)
    {
        await _dbSyncManager.SyncSeries();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Series>(series));
    }

    /// <summary>
    /// Supplier handlers, including Suppliers_Changed, only raise events.
    /// </summary>
    public async Task Supplier_Created(Supplier supplier)
    {
        await _entityEventStore.Raise(new EntityCreatedEvent<Supplier>(supplier));
    }

    public async Task Supplier_Deleted(Supplier supplier)
    {
        await _entityEventStore.Raise(new EntityDeletedEvent<Supplier>(supplier));
    }

    public async Task Supplier_Updated(Supplier supplier)
    {
        await _entityEventStore.Raise(new EntityUpdatedEvent<Supplier>(supplier));
    }

    public async Task Suppliers_Changed(int createdCount, int updatedCount, int deletedCount) {
        await _entityEventStore.Raise(new EntitiesChangedEvent<Supplier>(createdCount, updatedCount, deletedCount));
    }

    /// <summary>
    /// Terminal changes reload terminals before raising the event; terminal templates are synced
    /// separately below.
    /// </summary>
    public async Task Terminal_Created(Terminal terminal)
    {
        await _dbSyncManager.SyncTerminals();
        await _entityEventStore.Raise(new EntityCreatedEvent<Terminal>(terminal));
    }

    public async Task Terminal_Deleted(Terminal terminal)
    {
        await _dbSyncManager.SyncTerminals();
        await _entityEventStore.Raise(new EntityDeletedEvent<Terminal>(terminal));
    }

    public async Task Terminal_Updated(Terminal terminal)
    {
        await _dbSyncManager.SyncTerminals();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Terminal>(terminal));
    }

    /// <summary>
    /// Template handlers await SyncTerminalTemplates before the event.
    /// </summary>
    public async Task TerminalTemplate_Created(TerminalTemplate terminalTemplate)
    {
        await _dbSyncManager.SyncTerminalTemplates();
        await _entityEventStore.Raise(new EntityCreatedEvent<TerminalTemplate>(terminalTemplate));
    }

    public async Task TerminalTemplate_Updated(TerminalTemplate terminalTemplate)
    {
        await _dbSyncManager.SyncTerminalTemplates();
        await _entityEventStore.Raise(new EntityUpdatedEvent<TerminalTemplate>(terminalTemplate));
    }

    public async Task TerminalTemplate_Deleted(TerminalTemplate terminalTemplate)
    {
        await _dbSyncManager.SyncTerminalTemplates();
        await _entityEventStore.Raise(new EntityDeletedEvent<TerminalTemplate>(terminalTemplate));
    }

    /// <summary>
    /// UOM handlers await SyncUOMs before the event.
    /// </summary>
    public async Task UOM_Created(UOM uom)
    {
        await _dbSyncManager.SyncUOMs();
        await _entityEventStore.Raise(new EntityCreatedEvent<UOM>(uom));
    }

    public async Task UOM_Deleted(UOM uom)
    {
        await _dbSyncManager.SyncUOMs();
        await _entityEventStore.Raise(new EntityDeletedEvent<UOM>(uom));
    }

    public async Task UOM_Updated(UOM uom)
    {
        await _dbSyncManager.SyncUOMs();
        await _entityEventStore.Raise(new EntityUpdatedEvent<UOM>(uom));
    }

    /// <summary>
    /// User changes only raise events, and this class has no bulk handler for users.
    /// </summary>
    public async Task User_Created(User user)
    {
        await _entityEventStore.Raise(new EntityCreatedEvent<User>(user));
    }

    public async Task User_Deleted(User user)
    {
        await _entityEventStore.Raise(new EntityDeletedEvent<User>(user));
    }

    public async Task User_Updated(User user)
    {
        await _entityEventStore.Raise(new EntityUpdatedEvent<User>(user));
    }

    /// <summary>
    /// Single vehicle changes sync vehicles first; Vehicles_Changed below does not.
    /// </summary>
    public async Task Vehicle_Created(Vehicle vehicle)
    {
        await _dbSyncManager.SyncVehicles();
        await _entityEventStore.Raise(new EntityCreatedEvent<Vehicle>(vehicle));
    }

    public async Task Vehicle_Deleted(Vehicle vehicle)
    {
        await _dbSyncManager.SyncVehicles();
        await _entityEventStore.Raise(new EntityDeletedEvent<Vehicle>(vehicle));
    }

    public async Task Vehicle_Updated(Vehicle vehicle)
    {
        await _dbSyncManager.SyncVehicles();
        await _entityEventStore.Raise(new EntityUpdatedEvent<Vehicle>(vehicle));
    }

    /// <summary>
    /// Raises a count-only vehicle event with no sync, like the other bulk handlers except
    /// Drivers_Changed.
    /// </summary>
    public async Task Vehicles_Changed(int createdCount, int updatedCount, int deletedCount) {
        await _entityEventStore.Raise(new EntitiesChangedEvent<Vehicle>(createdCount, updatedCount, deletedCount));
    }

    /// <summary>
    /// Appends one line stamped with the local DateTime.Now to apiHubClient.log in the application
    /// base directory, creating the file when it is absent. Each call reopens the file, and an I/O
    /// error reaches the caller.
    /// </summary>
    public static void LogToFile(string message)
    {
        var logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apiHubClient.log");
        var logMessage = $"{DateTime.Now}: {message}{Environment.NewLine}";
        File.AppendAllText(logFilePath, logMessage);
    }
}
