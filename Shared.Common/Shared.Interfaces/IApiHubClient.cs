/*
 * Declares the calls a client must handle to be told about data changes, grouped by entity kind
 * from Shared.Data.Entities. Single-record calls pass the whole affected entity for each supported
 * event (created, updated, deleted). A few kinds also have a batch call that passes only three
 * counts. Every method returns Task, so a handler can do asynchronous work and the sender can
 * await it.
 */
#nullable enable

using Shared.Data.Entities;

namespace Shared.Interfaces;

/// <summary>
/// Company is the only kind with a single event (Company_Updated), and it has no create or delete
/// counterpart.
/// </summary>
public interface IApiHubClient
{
    // Company
    Task Company_Updated(Company company);

    // Customer
    Task Customer_Created(Customer customer);
    Task Customer_Updated(Customer customer);
    /// <summary>
    /// The batch form carries no entities, only how many were created, updated and deleted. A
    /// handler that needs the records has to load them separately.
    /// </summary>
    Task Customers_Changed(int createdCount, int updatedCount, int deletedCount);
    /// <summary>
    /// Deletion calls pass the full entity rather than an id, the same shape as the create and
    /// update calls.
    /// </summary>
    Task Customer_Deleted(Customer customer);

    // Document
    Task Document_Created(Document document);
    /// <summary>
    /// Documents are announced on creation and update only; this contract has no document deletion
    /// call.
    /// </summary>
    Task Document_Updated(Document document);

    // Driver
    Task Driver_Created(Driver driver);
    Task Driver_Updated(Driver driver);
    Task Driver_Deleted(Driver driver);
    /// <summary>
    /// Same count-only shape as Customers_Changed. It is declared only for customers, drivers,
    /// employees, products, suppliers and vehicles.
    /// </summary>
    Task Drivers_Changed(int createdCount, int updatedCount, int deletedCount);

    // EggGrader
    Task EggGrader_Created(EggGrader eggGrader);
    Task EggGrader_Updated(EggGrader eggGrader);
    Task EggGrader_Deleted(EggGrader eggGrader);

    // Employee
    Task Employee_Created(Employee employee);
    Task Employee_Updated(Employee employee);
    Task Employees_Changed(int createdCount, int updatedCount, int deletedCount);
    Task Employee_Deleted(Employee employee);

    // Location
    Task Location_Created(Location location);
    Task Location_Updated(Location location);
    Task Location_Deleted(Location location);

    // LocationType
    Task LocationType_Created(LocationType locationType);
    Task LocationType_Updated(LocationType locationType);
    Task LocationType_Deleted(LocationType locationType);

    // HandlingUnitType
    Task HandlingUnitType_Created(HandlingUnitType handlingUnitType);
    Task HandlingUnitType_Updated(HandlingUnitType handlingUnitType);
    Task HandlingUnitType_Deleted(HandlingUnitType handlingUnitType);

    // Product
    Task Product_Created(Product product);
    Task Product_Updated(Product product);
    Task Product_Deleted(Product product);
    Task Products_Changed(int createdCount, int updatedCount, int deletedCount);

    // ProductHandlingUnitTypeMapping
    Task ProductHandlingUnitTypeMapping_Created(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task ProductHandlingUnitTypeMapping_Updated(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
    Task ProductHandlingUnitTypeMapping_Deleted(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);

    // ReportFile
    Task ReportFile_Created(ReportFile reportFile);
    Task ReportFile_Updated(ReportFile reportFile);
    Task ReportFile_Deleted(ReportFile reportFile);

    // Series
    Task Series_Created(Series series);
    Task Series_Updated(Series series);
    Task Series_Deleted(Series series);

    // Supplier
    Task Supplier_Created(Supplier supplier);
    Task Supplier_Updated(Supplier supplier);
    Task Supplier_Deleted(Supplier supplier);
    Task Suppliers_Changed(int createdCount, int updatedCount, int deletedCount);

    // Terminal
    Task Terminal_Created(Terminal terminal);
    Task Terminal_Updated(Terminal terminal);
    Task Terminal_Deleted(Terminal terminal);

    // TerminalTemplate
    Task TerminalTemplate_Created(TerminalTemplate terminalTemplate);
    Task TerminalTemplate_Updated(TerminalTemplate terminalTemplate);
    Task TerminalTemplate_Deleted(TerminalTemplate terminalTemplate);

    // UOM
    Task UOM_Created(UOM uom);
    Task UOM_Updated(UOM uom);
    Task UOM_Deleted(UOM uom);

    // User
    Task User_Created(User user);
    Task User_Updated(User user);
    Task User_Deleted(User user);

    // Vehicle
    Task Vehicle_Created(Vehicle vehicle);
    Task Vehicle_Updated(Vehicle vehicle);
    Task Vehicle_Deleted(Vehicle vehicle);
    Task Vehicles_Changed(int createdCount, int updatedCount, int deletedCount);
}
