// Stand-in for the central API server (not this product's code): the hub methods of IApiHub that this repository's
// code calls (only those), each handed on to the Shared.DB services and repositories of the server's database.
using Microsoft.AspNetCore.SignalR;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.DB.Interfaces;
using Shared.DB.Services;
using Shared.Interfaces;

namespace ApiServer;

public class ApiHub : Hub<IApiHubClient>
{
    private readonly IServiceProvider _services;

    public ApiHub(IServiceProvider services)
    {
        _services = services;
    }

    private T Get<T>() where T : notnull => _services.GetRequiredService<T>();
    private BaseDBEntityService<T> Service<T>() where T : BaseDBEntity => Get<BaseDBEntityService<T>>();
    private DocumentService Documents => Get<DocumentService>();
    private LocationService Locations => Get<LocationService>();

    private static async Task<T> Notify<T>(T entity, Func<T, Task> callback)
    {
        await callback(entity);
        return entity;
    }

    private async Task<T> Added<T>(T entity, Func<T, Task> callback) where T : BaseDBEntity
        => await Notify(await Service<T>().AddAsync(entity), callback);

    private async Task<T> Updated<T>(T entity, Func<T, Task> callback) where T : BaseDBEntity
        => await Notify(await Service<T>().UpdateAsync(entity), callback);

    private async Task<bool> Deleted<T>(T entity, Func<T, Task> callback) where T : BaseDBEntity
    {
        var deleted = await Service<T>().DeleteAsync(entity);
        if (deleted)
            await callback(entity);
        return deleted;
    }

    private async Task<(int createdCount, int updatedCount)> SavedMany<T>(List<T> entities, Func<int, int, int, Task> changed) where T : BaseDBEntity
    {
        var (created, updated) = await Service<T>().SaveManyAsync(entities);
        await changed(created, updated, 0);
        return (created, updated);
    }

    private async Task<Document> SavedDocument(Document document, Func<Document, Task<Document>> save)
    {
        var creating = document.Id is null;
        var saved = await save(document);
        await (creating ? Clients.All.Document_Created(saved) : Clients.All.Document_Updated(saved));
        return saved;
    }

    #region Company, Customer
    public async Task<Company?> Company_GetAsync() => await Get<CompanyService>().GetAsync();
    public async Task<List<Customer>> Customer_GetAllAsync(string[]? includes = null) => await Service<Customer>().GetAllAsync(includes);
    public async Task<List<Customer>> Customer_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Customer>().GetUpdatedSinceAsync(dateTime);
    #endregion

    #region DocumentStatus, DocumentType, DocumentTypeDocumentStatusMapping
    public async Task<DocumentStatus?> DocumentStatus_FindByCodeAsync(string code, string[]? includes = null) => await Get<IDocumentStatusRepository>().FindByCodeAsync(code, includes);
    public async Task<List<DocumentStatus>> DocumentStatus_GetAllAsync(string[]? includes = null) => await Service<DocumentStatus>().GetAllAsync(includes);
    public async Task<List<DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(DateTime dateTime) => await Service<DocumentStatus>().GetUpdatedSinceAsync(dateTime);
    public async Task<DocumentTypeDocumentStatusMapping?> DocumentTypeDocumentStatusMapping_FindByIdAsync(Guid id, string[]? includes = null) => await Service<DocumentTypeDocumentStatusMapping>().FindByIdAsync(id, includes);
    public async Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetAllAsync(string[]? includes = null) => await Service<DocumentTypeDocumentStatusMapping>().GetAllAsync(includes);
    public async Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null) => await Get<IDocumentTypeDocumentStatusMappingRepository>().GetByDocumentTypeIdAsync(documentTypeId, includes);
    public async Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(DateTime dateTime) => await Service<DocumentTypeDocumentStatusMapping>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<DocumentType>> DocumentType_GetAllAsync(string[]? includes = null) => await Service<DocumentType>().GetAllAsync(includes);
    public async Task<List<DocumentType>> DocumentType_GetUpdatedSinceAsync(DateTime dateTime) => await Service<DocumentType>().GetUpdatedSinceAsync(dateTime);
    #endregion

    #region Document
    public async Task<Document> Document_AddAsync(Document document) => await Notify(await Documents.AddAsync(document), Clients.All.Document_Created);
    public async Task<Document> Document_UpdateAsync(Document document) => await Notify(await Documents.UpdateAsync(document), Clients.All.Document_Updated);
    public async Task<Document> Document_ConvertGTtoRM(Guid documentId) => await Notify(await Documents.ConvertGTtoRM(documentId), Clients.All.Document_Created);
    public async Task<Document> Document_SetDocumentStatusAsync(Guid documentId, string documentStatusCode) => await Notify(await Documents.SetDocumentStatusAsync(documentId, documentStatusCode), Clients.All.Document_Updated);
    public async Task<Document> Document_SaveECAsync(Document document) => await SavedDocument(document, Documents.SaveECAsync);
    public async Task<Document> Document_SaveEXAsync(Document document) => await SavedDocument(document, Documents.SaveEXAsync);
    public async Task<Document> Document_SaveGRAsync(Document document) => await SavedDocument(document, Documents.SaveGRAsync);
    public async Task<Document> Document_SaveGTAsync(Document document) => await SavedDocument(document, Documents.SaveGTAsync);
    public async Task<Document> Document_SaveMSAsync(Document document) => await SavedDocument(document, Documents.SaveMSAsync);
    public async Task<Document> Document_SaveOPAsync(Document document) => await SavedDocument(document, Documents.SaveOPAsync);
    public async Task<Document> Document_SaveRFAsync(Document document) => await SavedDocument(document, Documents.SaveRFAsync);
    public async Task<Document> Document_SaveRMAsync(Document document) => await SavedDocument(document, Documents.SaveRMAsync);
    public async Task<List<Document>> Document_SyncManyAsync(List<Document> documents) => await Documents.SyncManyAsync(documents);
    public async Task<Document?> Document_FindByBarcodeAsync(string barcode, string[]? includes = null) => await Documents.FindByBarcodeAsync(barcode, includes);
    public async Task<Document?> Document_FindByIdAsync(Guid documentId, string[]? includes = null) => await Documents.FindByIdAsync(documentId, includes);
    public async Task<Document?> Document_FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null) => await Documents.FindByRelatedDocumentIdAsync(id, includes);
    public async Task<List<Document>> Document_GetAllOfType(Guid documentTypeId, string[]? includes = null) => await Documents.GetAllOfType(documentTypeId, includes);
    public async Task<List<Document>> Document_GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null) => await Documents.GetAllOfTypeAndDate(documentTypeId, date, includes);
    public async Task<List<Document>> Document_GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null) => await Documents.GetAllOfTypeDateAndDestinationLocation(documentTypeId, date, locationId, includes);
    public async Task<List<Document>> Document_GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null) => await Documents.GetAllOfTypeSeriesAndCustomer(documentTypeId, seriesId, customerId, includes);
    public async Task<List<Document>> Document_GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null) => await Documents.GetAllOfTypeSeriesAndSupplier(documentTypeId, seriesId, supplierId, includes);
    public async Task<List<Document>> Document_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null) => await Documents.GetByIdsAsync(ids, includes);
    public async Task<List<Document>> Document_GetDocumentWithRelatedList(Guid id, string[]? includes = null) => await Documents.GetDocumentWithRelatedList(id, includes);
    public async Task<Document?> Document_GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null) => await Documents.GetFirstAsync(documentTypeId, seriesId, orderCriteria, includes);
    public async Task<Document?> Document_GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null) => await Documents.GetLastAsync(documentTypeId, seriesId, orderCriteria, includes);
    public async Task<Document?> Document_GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null) => await Documents.GetNextAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
    public async Task<Document?> Document_GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null) => await Documents.GetPreviousAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
    public async Task<DateTime?> Document_GetLastDateAsync(Guid? documentTypeId, Guid? seriesId) => await Documents.GetLastDateAsync(documentTypeId, seriesId);
    public async Task<DateTime?> Document_GetLastUpdatedAtAsync(Guid? seriesId = null) => await Documents.GetLastUpdatedAtAsync(seriesId);
    public async Task<PaginatedResult<Document>> Document_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null) => await Documents.GetPaginatedAsync(pageNumber, pageSize, search, includes);
    public async Task<PaginatedResult<Document>> Document_GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null) => await Documents.GetPaginatedOfTypeAndSeriesAsync(documentTypeId, seriesId, pageNumber, pageSize, search, includeProperties);
    #endregion

    #region Driver
    public async Task<Driver> Driver_AddAsync(Driver driver) => await Added(driver, Clients.All.Driver_Created);
    public async Task<Driver> Driver_UpdateAsync(Driver driver) => await Updated(driver, Clients.All.Driver_Updated);
    public async Task<bool> Driver_DeleteAsync(Driver driver) => await Deleted(driver, Clients.All.Driver_Deleted);
    public async Task<(int createdCount, int updatedCount)> Driver_SaveManyAsync(List<Driver> drivers) => await SavedMany(drivers, Clients.All.Drivers_Changed);
    public async Task<Driver> Driver_FindByIdAsync(Guid id, string[]? includes = null) => await Service<Driver>().FindByIdAsync(id, includes);
    public async Task<List<Driver>> Driver_GetAllAsync(string[]? includes = null) => await Service<Driver>().GetAllAsync(includes);
    public async Task<Driver?> Driver_GetFirstAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null) => await Service<Driver>().GetFirstAsync(orderCriteria, includes);
    public async Task<Driver?> Driver_GetLastAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null) => await Service<Driver>().GetLastAsync(orderCriteria, includes);
    public async Task<Driver?> Driver_GetNextAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null) => await Service<Driver>().GetNextAsync(currentId, orderCriteria, includes);
    public async Task<Driver?> Driver_GetPreviousAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null) => await Service<Driver>().GetPreviousAsync(currentId, orderCriteria, includes);
    public async Task<PaginatedResult<Driver>> Driver_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null) => await Service<Driver>().GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
    public async Task<List<Driver>> Driver_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Driver>().GetUpdatedSinceAsync(dateTime);
    #endregion

    #region EggGrade, EggGrader, EggGraderType, EggGraderProductionSystemMapping, EggProductionSystem, EggSize
    public async Task<List<EggGrade>> EggGrade_GetAllAsync(string[]? includes = null) => await Service<EggGrade>().GetAllAsync(includes);
    public async Task<List<EggGrade>> EggGrade_GetUpdatedSinceAsync(DateTime dateTime) => await Service<EggGrade>().GetUpdatedSinceAsync(dateTime);
    public async Task<EggGrader> EggGrader_AddAsync(EggGrader eggGrader) => await Added(eggGrader, Clients.All.EggGrader_Created);
    public async Task<EggGrader> EggGrader_UpdateAsync(EggGrader eggGrader) => await Updated(eggGrader, Clients.All.EggGrader_Updated);
    public async Task<bool> EggGrader_DeleteAsync(EggGrader eggGrader) => await Deleted(eggGrader, Clients.All.EggGrader_Deleted);
    public async Task<EggGrader?> EggGrader_FindByIdAsync(Guid id, string[]? includes = null) => await Service<EggGrader>().FindByIdAsync(id, includes);
    public async Task<List<EggGrader>> EggGrader_GetAllAsync(string[]? includes = null) => await Service<EggGrader>().GetAllAsync(includes);
    public async Task<PaginatedResult<EggGrader>> EggGrader_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null) => await Service<EggGrader>().GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
    public async Task<List<EggGrader>> EggGrader_GetUpdatedSinceAsync(DateTime dateTime) => await Service<EggGrader>().GetUpdatedSinceAsync(dateTime);
    public async Task<EggGraderType> EggGraderType_FindByIdAsync(Guid id, string[]? includes = null) => await Service<EggGraderType>().FindByIdAsync(id, includes);
    public async Task<List<EggGraderType>> EggGraderType_GetAllAsync(string[]? includes = null) => await Service<EggGraderType>().GetAllAsync(includes);
    public async Task<List<EggGraderType>> EggGraderType_GetUpdatedSinceAsync(DateTime dateTime) => await Service<EggGraderType>().GetUpdatedSinceAsync(dateTime);
    public async Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping) => await Service<EggGraderProductionSystemMapping>().AddAsync(eggGraderProductionSystemMapping);
    public async Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping) => await Service<EggGraderProductionSystemMapping>().UpdateAsync(eggGraderProductionSystemMapping);
    public async Task<bool> EggGraderProductionSystemMapping_DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping) => await Service<EggGraderProductionSystemMapping>().DeleteAsync(eggGraderProductionSystemMapping);
    public async Task<EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_FindByIdAsync(Guid id, string[]? includes = null) => await Service<EggGraderProductionSystemMapping>().FindByIdAsync(id, includes);
    public async Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetAllAsync(string[]? includes = null) => await Service<EggGraderProductionSystemMapping>().GetAllAsync(includes);
    public async Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(Guid id, string[]? includes = null) => (await Service<EggGraderProductionSystemMapping>().GetAllAsync(includes)).Where(m => m.EggGraderId == id).ToList();
    public async Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(DateTime dateTime) => await Service<EggGraderProductionSystemMapping>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<EggProductionSystem>> EggProductionSystem_GetAllAsync(string[]? includes = null) => await Service<EggProductionSystem>().GetAllAsync(includes);
    public async Task<List<EggProductionSystem>> EggProductionSystem_GetUpdatedSinceAsync(DateTime dateTime) => await Service<EggProductionSystem>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<EggSize>> EggSize_GetAllAsync(string[]? includes = null) => await Service<EggSize>().GetAllAsync(includes);
    public async Task<List<EggSize>> EggSize_GetUpdatedSinceAsync(DateTime dateTime) => await Service<EggSize>().GetUpdatedSinceAsync(dateTime);
    #endregion

    #region Employee
    public async Task<Employee> Employee_AddAsync(Employee employee) => await Added(employee, Clients.All.Employee_Created);
    public async Task<Employee> Employee_UpdateAsync(Employee employee) => await Updated(employee, Clients.All.Employee_Updated);
    public async Task<bool> Employee_DeleteAsync(Employee employee) => await Deleted(employee, Clients.All.Employee_Deleted);
    public async Task<(int createdCount, int updatedCount)> Employee_SaveManyAsync(List<Employee> employees) => await SavedMany(employees, Clients.All.Employees_Changed);
    public async Task<Employee?> Employee_FindByCodeAsync(string code, string[]? includes = null) => await Get<IEmployeeRepository>().FindByCodeAsync(code, includes);
    public async Task<Employee?> Employee_FindByIdAsync(Guid id, string[]? includes = null) => await Service<Employee>().FindByIdAsync(id, includes);
    public async Task<List<Employee>> Employee_GetAllAsync(string[]? includes = null) => await Service<Employee>().GetAllAsync(includes);
    public async Task<Employee?> Employee_GetFirstAsync(List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null) => await Service<Employee>().GetFirstAsync(orderCriteria, includes);
    public async Task<Employee?> Employee_GetLastAsync(List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null) => await Service<Employee>().GetLastAsync(orderCriteria, includes);
    public async Task<Employee?> Employee_GetNextAsync(Guid currentId, List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null) => await Service<Employee>().GetNextAsync(currentId, orderCriteria, includes);
    public async Task<Employee?> Employee_GetPreviousAsync(Guid currentId, List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null) => await Service<Employee>().GetPreviousAsync(currentId, orderCriteria, includes);
    public async Task<PaginatedResult<Employee>> Employee_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null) => await Service<Employee>().GetPaginatedAsync(pageNumber, pageSize, search, includes);
    public async Task<List<Employee>> Employee_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Employee>().GetUpdatedSinceAsync(dateTime);
    #endregion

    #region HandlingUnitType, HandlingUnit
    public async Task<HandlingUnitType> HandlingUnitType_AddAsync(HandlingUnitType handlingUnitType) => await Added(handlingUnitType, Clients.All.HandlingUnitType_Created);
    public async Task<HandlingUnitType> HandlingUnitType_UpdateAsync(HandlingUnitType handlingUnitType) => await Updated(handlingUnitType, Clients.All.HandlingUnitType_Updated);
    public async Task<bool> HandlingUnitType_DeleteAsync(HandlingUnitType handlingUnitType) => await Deleted(handlingUnitType, Clients.All.HandlingUnitType_Deleted);
    public async Task<HandlingUnitType?> HandlingUnitType_FindByIdAsync(Guid id, string[]? includes = null) => await Service<HandlingUnitType>().FindByIdAsync(id, includes);
    public async Task<List<HandlingUnitType>> HandlingUnitType_GetAllAsync(string[]? includes = null) => await Service<HandlingUnitType>().GetAllAsync(includes);
    public async Task<HandlingUnitType?> HandlingUnitType_GetFirstAsync(List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null) => await Service<HandlingUnitType>().GetFirstAsync(orderCriteria, includes);
    public async Task<HandlingUnitType?> HandlingUnitType_GetLastAsync(List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null) => await Service<HandlingUnitType>().GetLastAsync(orderCriteria, includes);
    public async Task<HandlingUnitType?> HandlingUnitType_GetNextAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null) => await Service<HandlingUnitType>().GetNextAsync(currentId, orderCriteria, includes);
    public async Task<HandlingUnitType?> HandlingUnitType_GetPreviousAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null) => await Service<HandlingUnitType>().GetPreviousAsync(currentId, orderCriteria, includes);
    public async Task<PaginatedResult<HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null) => await Service<HandlingUnitType>().GetPaginatedAsync(pageNumber, pageSize, search, includes);
    public async Task<List<HandlingUnitType>> HandlingUnitType_GetUpdatedSinceAsync(DateTime dateTime) => await Service<HandlingUnitType>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<HandlingUnit>> HandlingUnit_GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null) => await Get<IHandlingUnitRepository>().GetAllAsync(filter, includes);
    public async Task<List<HandlingUnit>> HandlingUnit_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null) => await Service<HandlingUnit>().GetByIdsAsync(ids, includes);
    public async Task<List<HandlingUnit>> HandlingUnit_GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null) => await Get<IHandlingUnitRepository>().GetUpdatedSinceAsync(dateTime, filter, includes);
    public async Task<List<HandlingUnit>> HandlingUnit_SyncManyAsync(List<HandlingUnit> handlingUnits) => await Service<HandlingUnit>().SyncManyAsync(handlingUnits);
    #endregion

    #region Inventory
    public async Task<Dictionary<Guid, double>> Inventory_GetCurrentStockForProductsAsync(List<Guid> productIds) => await Get<Inventory>().GetCurrentStockForProductsAsync(productIds);
    public async Task<List<HandlingUnit>> Inventory_GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null) => await Get<Inventory>().GetHandlingUnitsInLocationAsync(locationId, includes);
    public async Task<StockBalance> Inventory_GetStockBalanceAsync(Guid productId) => await Get<Inventory>().GetStockBalanceAsync(productId);
    public async Task<List<StockMovement>> Inventory_GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null) => await Get<Inventory>().GetStockHistoryAsync(productId, filter);
    public async Task<List<StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter? filter = null) => await Get<Inventory>().GetStockLevelsAsync(filter);
    #endregion

    #region LocationType, Location
    public async Task<LocationType?> LocationType_FindByIdAsync(Guid id, string[]? includes = null) => await Service<LocationType>().FindByIdAsync(id, includes);
    public async Task<List<LocationType>> LocationType_GetAllAsync(string[]? includes = null) => await Service<LocationType>().GetAllAsync(includes);
    public async Task<List<LocationType>> LocationType_GetUpdatedSinceAsync(DateTime dateTime) => await Service<LocationType>().GetUpdatedSinceAsync(dateTime);
    public async Task<Location> Location_AddAsync(Location location) => await Notify(await Locations.AddAsync(location), Clients.All.Location_Created);
    public async Task<Location> Location_UpdateAsync(Location location) => await Notify(await Locations.UpdateAsync(location), Clients.All.Location_Updated);
    public async Task<bool> Location_DeleteAsync(Location location) => await Deleted(location, Clients.All.Location_Deleted);
    public async Task<Location?> Location_FindByIdAsync(Guid id, string[]? includes = null) => await Locations.FindByIdAsync(id, includes);
    public async Task<List<Location>> Location_GetAllAsync(string[]? includes = null) => await Locations.GetAllAsync(includes);
    public async Task<Location?> Location_GetFirstAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null) => await Locations.GetFirstAsync(orderCriteria, includes);
    public async Task<Location?> Location_GetLastAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null) => await Locations.GetLastAsync(orderCriteria, includes);
    public async Task<Location?> Location_GetNextAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null) => await Locations.GetNextAsync(currentId, orderCriteria, includes);
    public async Task<Location?> Location_GetPreviousAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null) => await Locations.GetPreviousAsync(currentId, orderCriteria, includes);
    public async Task<PaginatedResult<Location>> Location_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null) => await Locations.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
    public async Task<List<Location>> Location_GetUpdatedSinceAsync(DateTime dateTime) => await Locations.GetUpdatedSinceAsync(dateTime);
    public async Task<List<Location>> Location_GetWithEggProductionAsync(string[]? includes = null) => await Locations.GetWithEggProductionAsync(includes);
    public async Task<List<Location>> Location_GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null) => await Locations.GetWithEggProductionInBuildingAsync(buildingId, includes);
    public async Task<List<Location>> Location_GetWithStockAsync(string[]? includes = null) => await Locations.GetWithStockAsync(includes);
    public async Task<List<Location>> Location_GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null) => await Locations.GetWithStockInBuildingAsync(buildingId, includes);
    public async Task<List<Location>> Location_GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null) => await Locations.GetWithStockNotInBuildingAsync(buildingId, includes);
    #endregion

    #region LotType, Lot
    public async Task<LotType?> LotType_FindByIdAsync(Guid id, string[]? includes = null) => await Service<LotType>().FindByIdAsync(id, includes);
    public async Task<List<LotType>> LotType_GetAllAsync(string[]? includes = null) => await Service<LotType>().GetAllAsync(includes);
    public async Task<List<LotType>> LotType_GetUpdatedSinceAsync(DateTime dateTime) => await Service<LotType>().GetUpdatedSinceAsync(dateTime);
    public async Task<Lot?> Lot_FindByIdAsync(Guid id, string[]? includes = null) => await Service<Lot>().FindByIdAsync(id, includes);
    public async Task<List<Lot>> Lot_GetAllAsync(LotFilter? filter = null, string[]? includes = null) => await Get<ILotRepository>().GetAllAsync(filter, includes);
    public async Task<List<Lot>> Lot_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null) => await Service<Lot>().GetByIdsAsync(ids, includes);
    public async Task<PaginatedResult<Lot>> Lot_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null) => await Service<Lot>().GetPaginatedAsync(pageNumber, pageSize, search, includes);
    public async Task<List<Lot>> Lot_GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null) => await Get<ILotRepository>().GetUpdatedSinceAsync(dateTime, filter, includes);
    public async Task<List<Lot>> Lot_SyncManyAsync(List<Lot> lots) => await Service<Lot>().SyncManyAsync(lots);
    #endregion

    #region Product, ProductHandlingUnitTypeMapping, ReportFile
    public async Task<List<Product>> Product_GetAllAsync(string[]? includes = null) => await Service<Product>().GetAllAsync(includes);
    public async Task<List<Product>> Product_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Product>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null) => await Get<ProductHandlingUnitTypeMappingService>().GetAllAsync(filter, includes);
    public async Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(DateTime dateTime) => await Service<ProductHandlingUnitTypeMapping>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<ReportFile>> ReportFile_GetAllAsync(bool includeContent = false) => WithContent(await Service<ReportFile>().GetAllAsync(), includeContent);
    public async Task<List<ReportFile>> ReportFile_GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false) => WithContent(await Service<ReportFile>().GetUpdatedSinceAsync(dateTime), includeContent);

    private static List<ReportFile> WithContent(List<ReportFile> reportFiles, bool includeContent)
    {
        if (!includeContent)
            reportFiles.ForEach(r => r.Content = null);
        return reportFiles;
    }
    #endregion

    #region Series, Supplier, Terminal, TerminalTemplate, UOM, UOMCategory, User, Vehicle
    public async Task<List<Series>> Series_GetAllAsync(string[]? includes = null) => await Service<Series>().GetAllAsync(includes);
    public async Task<List<Series>> Series_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Series>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<Supplier>> Supplier_GetAllAsync(string[]? includes = null) => await Service<Supplier>().GetAllAsync(includes);
    public async Task<List<Supplier>> Supplier_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Supplier>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<TerminalTemplate>> TerminalTemplate_GetAllAsync(string[]? includes = null) => await Service<TerminalTemplate>().GetAllAsync(includes);
    public async Task<List<TerminalTemplate>> TerminalTemplate_GetUpdatedSinceAsync(DateTime dateTime) => await Service<TerminalTemplate>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<Terminal>> Terminal_GetAllAsync(string[]? includes = null) => await Service<Terminal>().GetAllAsync(includes);
    public async Task<List<Terminal>> Terminal_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Terminal>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<UOMCategory>> UOMCategory_GetAllAsync(string[]? includes = null) => await Service<UOMCategory>().GetAllAsync(includes);
    public async Task<List<UOMCategory>> UOMCategory_GetUpdatedSinceAsync(DateTime dateTime) => await Service<UOMCategory>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<UOM>> UOM_GetAllAsync(string[]? includes = null) => await Service<UOM>().GetAllAsync(includes);
    public async Task<List<UOM>> UOM_GetUpdatedSinceAsync(DateTime dateTime) => await Service<UOM>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<User>> User_GetAllAsync(string[]? includes = null) => await Service<User>().GetAllAsync(includes);
    public async Task<List<User>> User_GetUpdatedSinceAsync(DateTime dateTime) => await Service<User>().GetUpdatedSinceAsync(dateTime);
    public async Task<List<Vehicle>> Vehicle_GetAllAsync(string[]? includes = null) => await Service<Vehicle>().GetAllAsync(includes);
    public async Task<List<Vehicle>> Vehicle_GetUpdatedSinceAsync(DateTime dateTime) => await Service<Vehicle>().GetUpdatedSinceAsync(dateTime);
    #endregion
}
