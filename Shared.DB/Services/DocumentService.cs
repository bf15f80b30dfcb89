/*
 * Saves documents together with their lines and allocations, keeps copied display fields filled
 * from related records, creates lots and handling units on demand, and serves lookups, paging and
 * sync for documents. Each public Save method checks for lines and opens a transaction. It then
 * runs FillRedundantFields, and for a new document FillNumber and FillBarcode; some Save methods
 * also run AutoGenerateLots and AutoGenerateHandlingUnits. Next SaveDocumentAsync writes the
 * header and walks down through SyncDocumentLines, SaveDocumentLineAsync,
 * SyncDocumentLineAllocations and SaveDocumentLineAllocationAsync. The transaction commits and a
 * created or updated event is raised. Before each write, nested navigation objects are turned into
 * foreign-key ids and set to null, so only the ids are written.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.DB.Services
{
    /// <summary>
    /// Builds on BaseDBEntityService&lt;Document&gt;, which supplies _dbContext, _entityEventStore,
    /// FindByIdAsync, AddAsync and UpdateAsync used throughout; the document repository given to
    /// the base is also kept here for document-specific queries such as GetMaxNumberAsync.
    /// </summary>
    public class DocumentService : BaseDBEntityService<Document>, IDocumentService
    {
        /// <summary>
        /// These repositories are used to look up the records that a document, line or allocation
        /// points to, and to write lines, allocations, lots and handling units.
        /// </summary>
        private readonly ICountryRepository _countryRepository;
        private readonly ICustomerRepository _customerRepository;
        private readonly IDocumentRepository _documentRepository;
        private readonly IDocumentLineRepository _documentLineRepository;
        private readonly IDocumentLineAllocationRepository _documentLineAllocationRepository;
        private readonly IDocumentStatusRepository _documentStatusRepository;
        private readonly IDocumentTypeRepository _documentTypeRepository;
        private readonly IDriverRepository _driverRepository;
        private readonly IEmployeeRepository _employeeRepository;
        private readonly IHandlingUnitTypeRepository _handlingUnitTypeRepository;
        private readonly IHandlingUnitRepository _handlingUnitRepository;
        private readonly ILocationRepository _locationRepository;
        private readonly ILotRepository _lotRepository;
        private readonly ILotTypeRepository _lotTypeRepository;
        private readonly IProductRepository _productRepository;
        private readonly ISeriesRepository _seriesRepository;
        private readonly ISupplierRepository _supplierRepository;
        private readonly IUOMRepository _uomRepository;
        private readonly IVehicleRepository _vehicleRepository;

        /// <summary>
        /// dbContext, documentRepository and entityEventStore go to the base class; every other
        /// repository is stored in a field of its own.
        /// </summary>
        public DocumentService(
            AppDbContext dbContext,
            ICountryRepository countryRepository,
            ICustomerRepository customerRepository,
            IDocumentRepository documentRepository,
            IDocumentLineRepository documentLineRepository,
            IDocumentLineAllocationRepository documentLineAllocationRepository,
            IDocumentStatusRepository documentStatusRepository,
            IDocumentTypeRepository documentTypeRepository,
            IDriverRepository driverRepository,
            IEmployeeRepository employeeRepository,
            IHandlingUnitRepository handlingUnitRepository,
            IHandlingUnitTypeRepository handlingUnitTypeRepository,
            ILocationRepository locationRepository,
            ILotRepository lotRepository,
            ILotTypeRepository lotTypeRepository,
            IProductRepository productRepository,
            ISeriesRepository seriesRepository,
            ISupplierRepository supplierRepository,
            IUOMRepository uomRepository,
            IVehicleRepository vehicleRepository,

            IEntityEventStore entityEventStore
        ) : base(dbContext, documentRepository, entityEventStore)
        {
            // Each repository parameter is kept in the field of the same kind; the mix of
            // this-prefixed and plain assignments makes no difference.
            this._countryRepository = countryRepository;
            this._customerRepository = customerRepository;
            _documentRepository = documentRepository;
            _documentLineRepository = documentLineRepository;
            _documentLineAllocationRepository = documentLineAllocationRepository;
            _documentStatusRepository = documentStatusRepository;
            _documentTypeRepository = documentTypeRepository;
            this._employeeRepository = employeeRepository;
            this._driverRepository = driverRepository;
            _handlingUnitRepository = handlingUnitRepository;
            _handlingUnitTypeRepository = handlingUnitTypeRepository;
            this._locationRepository = locationRepository;
            this._lotRepository = lotRepository;
            this._lotTypeRepository = lotTypeRepository;
            _productRepository = productRepository;
            _seriesRepository = seriesRepository;
            _supplierRepository = supplierRepository;
            _uomRepository = uomRepository;
            _vehicleRepository = vehicleRepository;
        }

        /// <summary>
        /// Changes only the status of a stored document: it loads the document, resolves the status
        /// by its code, sets both the navigation and the foreign key, and writes through the base
        /// UpdateAsync, with no copied-field refresh, line sync or transaction of its own.
        /// </summary>
        public async Task<Document> SetDocumentStatusAsync(Guid documentId, string documentStatusCode)
        {
            var document = await FindByIdAsync(documentId);
            var documentStatus = await _documentStatusRepository.FindByCodeAsync(documentStatusCode);
            document.DocumentStatus = documentStatus;
            // Id is nullable on the status entity, so .Value turns it into the Guid the foreign
            // key needs.
            document.DocumentStatusId = documentStatus.Id.Value;

            return await UpdateAsync(document);
        }

        /// <summary>
        /// Copies names, codes, addresses and unit data from the referenced records into the
        /// document and its lines, so the stored document holds these values itself. DocumentTypeId
        /// and SeriesId must be set, because .Value on either throws InvalidOperationException when
        /// it is null.
        /// </summary>
        private async Task FillRedundantFields(Document document)
        {
            // A document without an Id is treated as new; this picks whether the created-by or the
            // updated-by employee name is filled below.
            var isCreating = document.Id.HasValue == false;

            // Series and document type are looked up by id; only their codes and the type
            // description are copied.
            var series = await _seriesRepository.FindByIdAsync(document.SeriesId.Value);
            var documentType = await _documentTypeRepository.FindByIdAsync(document.DocumentTypeId.Value);
            document.DocumentTypeCode = documentType.Code;
            document.DocumentTypeDescription = documentType.Description;
            document.SeriesCode = series.Code;
            // Each optional reference is resolved only when its id is set; when it is not, the
            // matching name field is left as it arrived.
            if (document.SupplierId.HasValue)
            {
                var supplier = await _supplierRepository.FindByIdAsync(document.SupplierId.Value);
                document.SupplierName = supplier.Name;
            }
            if (document.CustomerId.HasValue)
            {
                var customer = await _customerRepository.FindByIdAsync(document.CustomerId.Value);
                document.CustomerName = customer.Name;
            }
            // A vehicle id that matches no vehicle aborts the save with an exception, which the
            // calling Save method turns into a rollback.
            if (document.VehicleId.HasValue)
            {
                var vehicle = await _vehicleRepository.FindByIdAsync(document.VehicleId.Value);
                if (vehicle is null)
                    throw new Exception("Veiculo não encontrado (FillRedundantFields)");

                document.VehicleModel = vehicle.Model;
                document.VehicleLicensePlate = vehicle.LicensePlate;
            }
            if (document.DriverId.HasValue)
            {
                var driver = await _driverRepository.FindByIdAsync(document.DriverId.Value);
                document.DriverName = driver.Name;
            }
            // The location name comes from the chosen location itself, but address, city, postal
            // code and country come from its topmost ancestor. For example, a bay whose parent is
            // a building with no ParentId gives the bay's name and the building's address.
            if (document.OriginLocationId.HasValue)
            {
                var originalLocation = await _locationRepository.FindByIdAsync(document.OriginLocationId.Value);
                if (originalLocation is null)
                    throw new Exception("Local origem inválido");

                document.OriginLocationName = originalLocation.Name;
                var deepDiveLocation = originalLocation;
                // Follows ParentId links upward until a location without a parent is reached; any
                // missing ancestor throws instead of returning a partial address.
                while (deepDiveLocation.ParentId.HasValue)
                {
                    deepDiveLocation = await _locationRepository.FindByIdAsync(deepDiveLocation.ParentId.Value);
                    if (deepDiveLocation is null)
                        throw new Exception("Local origem inválido");
                }

                document.OriginLocationAddress = deepDiveLocation.Address;
                document.OriginLocationCity = deepDiveLocation.City;
                document.OriginLocationPostalCode = deepDiveLocation.PostalCode;
                // The country name is set only when the top location has a CountryId; otherwise
                // OriginLocationCountryName keeps its incoming value.
                if (deepDiveLocation.CountryId.HasValue)
                {
                    var country = await _countryRepository.FindByIdAsync(deepDiveLocation.CountryId.Value);

                    if (country is null)
                        throw new Exception("País inválido");

                    document.OriginLocationCountryName = country.Name;
                }
            }
            // Same climb as for the origin: the name comes from the chosen location, the address
            // fields from its top ancestor.
            if (document.DestinationLocationId.HasValue)
            {
                var destinationLocation = await _locationRepository.FindByIdAsync(document.DestinationLocationId.Value);
                if (destinationLocation is null)
                    throw new Exception("Local inválido");

                document.DestinationLocationName = destinationLocation.Name;
                var deepDiveLocation = destinationLocation;
                while (deepDiveLocation.ParentId.HasValue)
                {
                    deepDiveLocation = await _locationRepository.FindByIdAsync(deepDiveLocation.ParentId.Value);
                    if (deepDiveLocation is null)
                        throw new Exception("Local inválido");
                }

                document.DestinationLocationAddress = deepDiveLocation.Address;
                document.DestinationLocationCity = deepDiveLocation.City;
                document.DestinationLocationPostalCode = deepDiveLocation.PostalCode;
                if (deepDiveLocation.CountryId.HasValue)
                {
                    var country = await _countryRepository.FindByIdAsync(deepDiveLocation.CountryId.Value);

                    if (country is null)
                        throw new Exception("País inválido");

                    document.DestinationLocationCountryName = country.Name;
                }
            }


            // Only one of the two employee names is refreshed per save: the creator's on a new
            // document, the updater's on an existing one.
            if (isCreating)
            {
                if (document.CreatedByEmployeeId.HasValue)
                {
                    var createdEmployee = await _employeeRepository.FindByIdAsync(document.CreatedByEmployeeId.Value);
                    if (createdEmployee is null)
                        throw new Exception("Funcionário inválido");

                    document.CreatedByEmployeeName = createdEmployee.Name;
                }
            }
            else
            {
                if (document.UpdatedByEmployeeId.HasValue)
                {
                    var updatedEmployee = await _employeeRepository.FindByIdAsync(document.UpdatedByEmployeeId.Value);
                    if (updatedEmployee is null)
                        throw new Exception("Funcionário inválido");

                    document.UpdatedByEmployeeName = updatedEmployee.Name;
                }
            }

            // The callers check for null or empty lines before this runs, so DocumentLines is
            // expected to hold at least one line here.
            foreach (var documentLine in document.DocumentLines)
            {
                // Lines of type "section" and "note" are skipped entirely, so they get no product
                // or unit lookup and their text fields stay as given.
                if (documentLine.LineType == "section")
                    continue;
                if (documentLine.LineType == "note")
                    continue;

                // An id is taken from the nested object only when the id itself is empty; the
                // nested object is then dropped so that the later write uses just the foreign key.
                if (documentLine.Product is not null && documentLine.ProductId is null)
                    documentLine.ProductId = documentLine.Product.Id;
                documentLine.Product = null;

                if (documentLine.UOM is not null && documentLine.UOMId is null)
                    documentLine.UOMId = documentLine.UOM.Id;
                documentLine.UOM = null;

                // A product line must end up with both ProductId and UOMId; a null id makes .Value
                // throw InvalidOperationException before the repository is called.
                var product = await _productRepository.FindByIdAsync(documentLine.ProductId!.Value);
                if (product is null)
                    throw new Exception("Produto não econtrado (FillRedundantFields)");

                var uom = await _uomRepository.FindByIdAsync(documentLine.UOMId!.Value);
                if (uom is null)
                    throw new Exception("Unidade não econtrada (FillRedundantFields)");


                // The line description is always overwritten with the product name, so any text
                // typed on a product line is replaced.
                documentLine.Description = product.Name;
                documentLine.ProductReference = product.Reference;
                documentLine.UOMName = uom.Name;
                documentLine.UOMAbbreviation = uom.Abbreviation;
                documentLine.UOMFactor = uom.Factor;
                // Quantities are converted to base units through the unit factor: Quantity 3 in a
                // unit with Factor 12 gives BaseQuantity 36, and OrderedQuantity 5 gives
                // OrderedBaseQuantity 60.
                documentLine.BaseQuantity = documentLine.Quantity * uom.Factor;
                documentLine.OrderedBaseQuantity = documentLine.OrderedQuantity * uom.Factor;

                // Allocation
                foreach (var documentLineAllocation in documentLine.DocumentLineAllocations ?? [])
                {
                    // Allocations get the same id promotion as their line; Lot and
                    // DestinationHandlingUnit are left in place here so the auto-generate steps
                    // can still see them.
                    if (documentLineAllocation.Product is not null && documentLineAllocation.ProductId is null)
                        documentLineAllocation.ProductId = documentLineAllocation.Product.Id;
                    documentLineAllocation.Product = null;

                    if (documentLineAllocation.UOM is not null && documentLineAllocation.UOMId is null)
                        documentLineAllocation.UOMId = documentLineAllocation.UOM.Id;
                    documentLineAllocation.UOM = null;

                    // The allocation's product is only checked to exist; unlike on the line, none
                    // of its fields are copied onto the allocation.
                    var productAllocation = await _productRepository.FindByIdAsync(documentLineAllocation.ProductId.Value);
                    if (productAllocation is null)
                        throw new Exception("Produto não econtrado (FillRedundantFields)");

                    var uomAllocation = await _uomRepository.FindByIdAsync(documentLineAllocation.UOMId!.Value);
                    if (uomAllocation is null)
                        throw new Exception("Unidade não econtrada (FillRedundantFields)");

                    // Allocation quantities convert the same way as the line's: Quantity 2 in a
                    // unit with Factor 6 gives BaseQuantity 12.
                    documentLineAllocation.UOMName = uomAllocation.Name;
                    documentLineAllocation.UOMAbbreviation = uomAllocation.Abbreviation;
                    documentLineAllocation.UOMFactor = uomAllocation.Factor;
                    documentLineAllocation.BaseQuantity = documentLineAllocation.Quantity * uomAllocation.Factor;
                }
            }
        }

        /// <summary>
        /// Assigns the next number for the document's type and series; both ids must be set.
        /// </summary>
        private async Task FillNumber(Document document)
        {
            document.Number = await GetNextNumber(document.DocumentTypeId.Value, document.SeriesId.Value);

            // Awaiting an already completed task adds nothing; the value comes from the
            // GetNextNumber call above.
            await Task.CompletedTask;
        }
        /// <summary>
        /// Needs DocumentTypeCode and SeriesCode from FillRedundantFields and Number from
        /// FillNumber, so it must run after both.
        /// </summary>
        private async Task FillBarcode(Document document)
        {
            // The barcode is the type code, a dot, the series code and the number padded to at
            // least six digits: type "AB", series "S1" and number 42 give "AB.S1000042". Numbers
            // above 999999 simply grow longer.
            document.Barcode = document.DocumentTypeCode + "." + document.SeriesCode + document.Number.ToString("D6");
            await Task.CompletedTask;
        }

        /// <summary>
        /// For every allocation that carries a new Lot object, checks the lot, reuses a matching
        /// stored lot when exactly one exists, or else inserts the lot. In both cases the
        /// allocation ends up pointing at the lot by LotId.
        /// </summary>
        private async Task AutoGenerateLots(Document document)
        {
            // Get lot types from DB
            var lotTypes = await _lotTypeRepository.GetAllAsync();
            // Lot types and series are loaded once before the loops, and each new lot is matched
            // against these in-memory lists.
            var serieses = await _seriesRepository.GetAllAsync();

            foreach (var documentLine in document.DocumentLines)
            {
                // Section and note lines carry no allocations that need lots, so they are skipped
                // as in FillRedundantFields.
                if (documentLine.LineType == "section") continue;
                if (documentLine.LineType == "note") continue;

                // Allocation
                foreach (var documentLineAllocation in documentLine.DocumentLineAllocations ?? [])
                {
                    // Get Product from DB
                    var product = await _productRepository.FindByIdAsync(documentLine.ProductId!.Value, ["EggProductionSystem"]);

                    // Lot
                    if (documentLineAllocation.Lot is null)
                        continue;

                    // Check if lot exists
                    var lot = documentLineAllocation.Lot;
                    if (lot is not null)
                    {
                        // New
                        if (lot.Id is null)
                        {
                            // A lot without an Id is new: its type, series and product are reduced
                            // to ids first, so the checks below only look at the id fields.
                            if (lot.LotType is not null && lot.LotTypeId is null)
                                lot.LotTypeId = lot.LotType.Id;
                            lot.LotType = null;

                            if (lot.Series is not null && lot.SeriesId is null)
                                lot.SeriesId = lot.Series.Id;
                            lot.Series = null;

                            if (lot.Product is not null && lot.ProductId is null)
                                lot.ProductId = lot.Product.Id;
                            lot.Product = null;


                            // Code is empty -> exception
                            if (string.IsNullOrWhiteSpace(lot.Code))
                                throw new Exception("Lot - Code is empty");
                            // Lot Type -> Exception
                            if (lot.LotTypeId is null)
                                throw new Exception("Lot - LotType is null");
                            // Series -> Exception
                            if (lot.SeriesId is null)
                                throw new Exception("Lot - Series is null");
                            // Product -> Exception
                            if (lot.ProductId is null)    
                                throw new Exception("Lot - Product is null");

                            // Search for lot with same code
                            var similarLotFilter = new LotFilter
                            {
                                ProductId = lot.ProductId!.Value,
                                Code = lot.Code,
                            };

                            // Stored lots are searched with the new lot's ProductId and Code, so
                            // the same code can exist for different products.
                            var similarLots = await _lotRepository.GetAllAsync(filter: similarLotFilter);

                            // Single match -> Attach documentLineAllocation.Lot to it
                            if (similarLots.Count() == 1)
                            {
                                // Exactly one match means the allocation reuses that stored lot
                                // and the incoming Lot object is discarded. Any other count, zero
                                // or several, falls through to inserting a new lot.
                                documentLineAllocation.Lot = null;
                                documentLineAllocation.LotId = similarLots[0].Id;

                                // Skips the type switch, so no new lot row is inserted for this
                                // allocation.
                                continue; 
                            }


                            // First throws InvalidOperationException if the lot's type id is not
                            // among the loaded lot types.
                            var lotType = lotTypes.First(lt => lt.Id == lot.LotTypeId);
                            var lotSeries = serieses.First(s => s.Id == lot.SeriesId);


                            // Only the three type codes below are accepted, and each inserts the
                            // lot in the same way; any other code throws, and the caller's
                            // transaction is rolled back.
                            switch (lotType.Code)
                            {
                                // Hatchery Lot
                                case "hatchery":
                                    // AddAsync returns the stored lot with its Id; the allocation
                                    // keeps that id and drops the object, so the lot is not
                                    // written again with the allocation.
                                    lot = await _lotRepository.AddAsync(lot);
                                    documentLineAllocation.LotId = lot.Id;
                                    documentLineAllocation.Lot = null;

                                    break;

                                // Purchase Lot
                                case "purchased":
                                    lot = await _lotRepository.AddAsync(lot);
                                    documentLineAllocation.LotId = lot.Id;
                                    documentLineAllocation.Lot = null;

                                    break;

                                // Production Lot
                                case "production":
                                    lot = await _lotRepository.AddAsync(lot);
                                    documentLineAllocation.LotId = lot.Id;
                                    documentLineAllocation.Lot = null;
                                    break;

                                // An unrecognised lot type code stops the whole save.
                                default:
                                    throw new Exception("Lot type unknown");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For every allocation whose DestinationHandlingUnit has no Id, stamps the unit with the
        /// document's date and series and, when a destination location is set, its location code,
        /// counter and label. It then inserts the unit and links the allocation to it by id.
        /// </summary>
        private async Task AutoGenerateHandlingUnits(Document document)
        {
            var serieses = await _seriesRepository.GetAllAsync();
            // First throws InvalidOperationException when the document's SeriesId is not among the
            // stored series.
            var documentSeries = serieses.First(s => s.Id == document.SeriesId);

            // Get Locations from DB, and find document destination location
            var locations = await _locationRepository.GetAllAsync();
            Location? destinationLocation = null;
            // Without a destination location, new handling units still get date and series but no
            // location code, counter or label.
            if (document.DestinationLocationId.HasValue)
                destinationLocation = locations.First(l => l.Id == document.DestinationLocationId);

            // Unlike AutoGenerateLots, this loop does not skip section or note lines; any
            // allocation with a handling unit is processed.
            foreach (var documentLine in document.DocumentLines)
            {
                // Allocations
                foreach (var documentLineAllocation in documentLine.DocumentLineAllocations ?? [])
                {
                    // DestinationHandlingUnit
                    var handlingUnit = documentLineAllocation.DestinationHandlingUnit;
                    if (handlingUnit is not null)
                    {
                        // New
                        if (handlingUnit.Id is null)
                        {
                            // A new handling unit takes the document's date and series, whatever
                            // values it arrived with.
                            handlingUnit.Date = document.Date;

                            handlingUnit.SeriesId = documentSeries.Id;
                            handlingUnit.SeriesCode = documentSeries.Code;
                            handlingUnit.Series = null;

                            if (destinationLocation is not null)
                            {
                                handlingUnit.LocationCode = destinationLocation.Code;
                                // The counter continues from the last one stored for the same
                                // series, location and date: if the last is 7, this unit gets
                                // Counter 8.
                                var handlingUnitCounter = await _handlingUnitRepository.GetLastCounterAsync(documentSeries, destinationLocation, document.Date);
                                handlingUnit.Counter = handlingUnitCounter + 1;

                                // The label is series code, location code, the date as six digits
                                // yyMMdd and the counter padded to four digits; with series "S1",
                                // location "L2" and counter 8 it ends in "0008".
                                handlingUnit.LabelCode = handlingUnit.SeriesCode + handlingUnit.LocationCode + handlingUnit.Date.ToString("yyMMdd") + (handlingUnitCounter + 1).ToString("D4");
                            }


                            // The inserted unit comes back with its Id, which the allocation keeps
                            // as DestinationHandlingUnitId.
                            handlingUnit = await _handlingUnitRepository.AddAsync(handlingUnit);
                            documentLineAllocation.DestinationHandlingUnitId = handlingUnit.Id.Value;
                        }

                        // For a handling unit that already has an Id, only the nested object is
                        // dropped; the allocation keeps whatever DestinationHandlingUnitId it
                        // already holds.
                        documentLineAllocation.DestinationHandlingUnit = null;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the stored lines of a saved document match the given list. Stored lines whose Id
        /// is not among the incoming lines are deleted, lines without an Id are inserted, and lines
        /// with an Id are updated. For example, stored A, B and C against incoming A and a new X
        /// deletes B and C, updates A and inserts X. document.Id must be set, so this runs only
        /// after the header is written.
        /// </summary>
        private async Task SyncDocumentLines(Document document, List<DocumentLine> documentLines)
        {
            // Get id's to delete
            // Update existing ones
            var existingDocumentLines = await _documentLineRepository.GetByDocumentIdAsync(document.Id!.Value);
            // Add new ones
            var documentLinesToAdd = documentLines.Where(ps => ps.Id is null).ToList();
            // Membership is decided only by whether Id is null; an incoming Id that matches no
            // stored line is still sent through the update path.
            var documentLinesToUpdate = documentLines.Where(ps => ps.Id is not null).ToList();

            // Eliminar os que existem na lista todos menos os que estão na lista de updates
            var documentLinesToDelete = existingDocumentLines
                .ExceptBy(documentLinesToUpdate.Select(cps => cps.Id), cps => cps.Id)
                .ToList();

            // Deletions run before inserts and updates, using the line objects read from the
            // store.
            foreach (var item in documentLinesToDelete)
                await _documentLineRepository.DeleteAsync(item);

            foreach (var item in documentLinesToAdd)
            {
                // New lines are tied to the saved header's Id, which exists only after
                // SaveDocumentAsync has added the document.
                item.DocumentId = document.Id;
                await SaveDocumentLineAsync(item);
            }


            foreach (var item in documentLinesToUpdate)
            {
                // Updated lines also get this document's Id, overwriting whatever DocumentId they
                // carried.
                item.DocumentId = document.Id;
                await SaveDocumentLineAsync(item);
            }
        }

        /// <summary>
        /// Writes one line and then syncs its allocations. Product, UOM and OriginDocumentLine ids
        /// are overwritten from the nested objects whenever these are present; DocumentId is filled
        /// from Document only when it is empty.
        /// </summary>
        private async Task<DocumentLine> SaveDocumentLineAsync(DocumentLine documentLine)
        {
            if (documentLine.Product is not null)
                documentLine.ProductId = documentLine.Product.Id;
            documentLine.Product = null;

            if (documentLine.UOM is not null)
                documentLine.UOMId = documentLine.UOM.Id;
            documentLine.UOM = null;

            if (documentLine.OriginDocumentLine is not null)
                documentLine.OriginDocumentLineId = documentLine.OriginDocumentLine.Id;
            documentLine.OriginDocumentLine = null;


            if (documentLine.Document is not null && documentLine.DocumentId is null)
                documentLine.DocumentId = documentLine.Document.Id;
            documentLine.Document = null;


            // Allocations are detached before the line is written, so the line write does not
            // carry them; they are handled afterwards by SyncDocumentLineAllocations, which can
            // also delete them.
            var documentLineAllocations = documentLine.DocumentLineAllocations ?? [];
            documentLine.DocumentLineAllocations = null;

            // A line without an Id is inserted; one with an Id goes through AddOrUpdateAsync.
            if (!documentLine.Id.HasValue)
                documentLine = await _documentLineRepository.AddAsync(documentLine);
            else
                documentLine = await _documentLineRepository.AddOrUpdateAsync(documentLine);

            // Must follow the line write, because a new line gets the Id the allocation sync needs
            // only from AddAsync.
            await SyncDocumentLineAllocations(documentLine, documentLineAllocations);

            return documentLine;
        }

        /// <summary>
        /// Same delete, insert and update pattern as SyncDocumentLines, one level down, keyed on
        /// the saved line's Id; an empty incoming list deletes every stored allocation of the line.
        /// </summary>
        private async Task SyncDocumentLineAllocations(DocumentLine documentLine, List<DocumentLineAllocation> documentLineAllocations)
        {
            // Get id's to delete
            // Update existing ones
            var existingItems = await _documentLineAllocationRepository.GetByDocumentLineIdAsync(documentLine.Id!.Value);
            // Add new ones
            var itemsToAdd = documentLineAllocations.Where(ps => ps.Id is null).ToList();
            var itemsToUpdate = documentLineAllocations.Where(ps => ps.Id is not null).ToList();

            // Eliminar os que existem na lista todos menos os que estão na lista de updates
            var itemsToDelete = existingItems.ExceptBy(itemsToUpdate.Select(b => b.Id), b => b.Id).ToList();

            foreach (var item in itemsToDelete)
                await _documentLineAllocationRepository.DeleteAsync(item);

            foreach (var item in itemsToAdd)
            {
                // Every written allocation is tied to this line and its document;
                // documentLine.DocumentId must be set, or .Value throws.
                item.DocumentLineId = documentLine.Id!.Value;
                item.DocumentId = documentLine.DocumentId!.Value;
                await SaveDocumentLineAllocationAsync(item);
            }


            foreach (var item in itemsToUpdate)
            {
                item.DocumentLineId = documentLine.Id!.Value;
                item.DocumentId = documentLine.DocumentId!.Value;
                await SaveDocumentLineAllocationAsync(item);
            }
        }

        /// <summary>
        /// Writes one allocation after reducing every navigation to its foreign key. The ids are
        /// taken from the nested objects whenever these are present, and Document and DocumentLine
        /// are always cleared.
        /// </summary>
        private async Task<DocumentLineAllocation> SaveDocumentLineAllocationAsync(DocumentLineAllocation documentLineAllocation)
        {
            // All lazy loading must be removed
            documentLineAllocation.Document = null;
            documentLineAllocation.DocumentLine = null;
            if (documentLineAllocation.OriginLocation is not null)
            {
                documentLineAllocation.OriginLocationId = documentLineAllocation.OriginLocation.Id;
                documentLineAllocation.OriginLocation = null;
            }
            if (documentLineAllocation.DestinationLocation is not null)
            {
                documentLineAllocation.DestinationLocationId = documentLineAllocation.DestinationLocation.Id;
                documentLineAllocation.DestinationLocation = null;
            }
            if (documentLineAllocation.DestinationHandlingUnit is not null)
            {
                documentLineAllocation.DestinationHandlingUnitId = documentLineAllocation.DestinationHandlingUnit.Id;
                documentLineAllocation.DestinationHandlingUnit = null;
            }
            if (documentLineAllocation.Lot is not null)
            {
                documentLineAllocation.LotId = documentLineAllocation.Lot.Id;
                documentLineAllocation.Lot = null;
            }
            if (documentLineAllocation.OriginHandlingUnit is not null)
            {
                documentLineAllocation.OriginHandlingUnitId = documentLineAllocation.OriginHandlingUnit.Id;
                documentLineAllocation.OriginHandlingUnit = null;
            }
            if (documentLineAllocation.DestinationHandlingUnit is not null)
            {
                documentLineAllocation.DestinationHandlingUnitId = documentLineAllocation.DestinationHandlingUnit.Id;
                documentLineAllocation.DestinationHandlingUnit = null;
            }
            if (documentLineAllocation.UOM is not null)
            {
                documentLineAllocation.UOMId = documentLineAllocation.UOM.Id;
                documentLineAllocation.UOM = null;
            }
            if (documentLineAllocation.Product is not null)
            {
                documentLineAllocation.ProductId = documentLineAllocation.Product.Id;
                documentLineAllocation.Product = null;
            }


            // An allocation without an Id is inserted; one with an Id goes through
            // AddOrUpdateAsync.
            if (!documentLineAllocation.Id.HasValue)
                documentLineAllocation = await _documentLineAllocationRepository.AddAsync(documentLineAllocation);
            else
                documentLineAllocation = await _documentLineAllocationRepository.AddOrUpdateAsync(documentLineAllocation);

            return documentLineAllocation;
        }


        /// <summary>
        /// Validations
        /// </summary>
        /// <param name="document"></param>
        /// <exception cref="Exception"></exception>
        private void AssertDocumentIsValid(Document document)
        {
            // A document whose DocumentLines is null or empty is refused before any transaction
            // starts; only SaveECAsync calls this, and the other Save methods repeat the same
            // check inline.
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");
        }

        /// <summary>
        /// Writes the header and then its lines. Each header navigation supplies its id only when
        /// the id is still empty, then every navigation is cleared so that the base add or update
        /// writes the header row alone.
        /// </summary>
        private async Task<Document> SaveDocumentAsync(Document document)
        {
            // All lazy loading must be removed
            if (document.DocumentTypeId is null && document.DocumentType is not null)
                document.DocumentTypeId = document.DocumentType.Id;
            document.DocumentType = null;

            if (document.DocumentStatusId is null && document.DocumentStatus is not null)
                document.DocumentStatusId = document.DocumentStatus.Id;
            document.DocumentStatus = null;

            if (document.SeriesId is null && document.Series is not null)
                document.SeriesId = document.Series.Id;
            document.Series = null;

            if (document.SupplierId is null && document.Supplier is not null)
                document.SupplierId = document.Supplier.Id;
            document.Supplier = null;

            if (document.CustomerId is null && document.Customer is not null)
                document.CustomerId = document.Customer.Id;
            document.Customer = null;

            if (document.OriginLocationId is null && document.OriginLocation is not null)
                document.OriginLocationId = document.OriginLocation.Id;
            document.OriginLocation = null;

            if (document.DestinationLocationId is null && document.DestinationLocation is not null)
                document.DestinationLocationId = document.DestinationLocation.Id;
            document.DestinationLocation = null;

            if (document.DriverId is null && document.Driver is not null)
                document.DriverId = document.Driver.Id;
            document.Driver = null;

            if (document.VehicleId is null && document.Vehicle is not null)
                document.VehicleId = document.Vehicle.Id;
            document.Vehicle = null;


            // The lines are copied to a list before DocumentLines is cleared, so they survive to
            // be synced after the header write.
            var documentLines = document.DocumentLines?.ToList() ?? [];
            document.DocumentLines = null;

            // A document without an Id is added, and AddAsync returns it with the Id that
            // SyncDocumentLines requires; otherwise it is updated.
            if (!document.Id.HasValue)
                document = await AddAsync(document);
            else
                document = await UpdateAsync(document);

            // Line sync runs after the header write and inside the caller's transaction, so a
            // failing line or allocation undoes the header too.
            await SyncDocumentLines(document, documentLines);



            return document;
        }


        /// <summary>
        /// Saves a document without creating lots or handling units: it refreshes copied fields,
        /// numbers new documents, writes the full graph in one transaction and raises a created or
        /// updated event after the commit.
        /// </summary>
        public async Task<Document> SaveECAsync(Document document)
        {
            AssertDocumentIsValid(document);

            // One transaction covers the lookups, the number assignment and all writes; await
            // using disposes it however the method exits.
            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                // Only new documents get a number and barcode; an existing document keeps the ones
                // it has.
                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // Captured before SaveDocumentAsync, because adding the document assigns its Id
                // and would make a new document look like an update.
                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                // The event is raised only after the commit, so a save that fails and rolls back
                // raises nothing.
                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                // Any failure in the steps above rolls back every write made in this transaction,
                // and the original exception is rethrown.
                await transaction.RollbackAsync();
                throw;
            }
        }


        /// <summary>
        /// Same steps as SaveECAsync, with the no-lines check written inline; no lots or handling
        /// units are created.
        /// </summary>
        public async Task<Document> SaveRFAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // Read before the save because AddAsync gives a new document its Id.
                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Like SaveRFAsync, but also creates lots and handling units after numbering and before
        /// the write, so allocations already hold LotId and DestinationHandlingUnitId when
        /// SaveDocumentAsync stores them.
        /// </summary>
        public async Task<Document> SaveRMAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // AutoGenerateLots runs after FillRedundantFields, which leaves Lot and
                // DestinationHandlingUnit on the allocations and so keeps them for these two
                // steps.
                await AutoGenerateLots(document);
                await AutoGenerateHandlingUnits(document);

                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Same sequence as SaveRMAsync: copied fields, number and barcode for a new document,
        /// lots, handling units, write, commit and then the event.
        /// </summary>
        public async Task<Document> SaveGRAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // New lots and handling units are inserted while the transaction is open, before
                // the document itself is written.
                await AutoGenerateLots(document);
                await AutoGenerateHandlingUnits(document);

                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Same sequence as SaveRMAsync, including lot and handling unit creation.
        /// </summary>
        public async Task<Document> SaveGTAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // Lot creation runs before handling units; neither depends on the other's result.
                await AutoGenerateLots(document);
                await AutoGenerateHandlingUnits(document);

                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Same sequence as SaveRMAsync, including lot and handling unit creation.
        /// </summary>
        public async Task<Document> SaveMSAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // An unknown lot type, or a missing series or destination location, throws here
                // and rolls back everything done so far.
                await AutoGenerateLots(document);
                await AutoGenerateHandlingUnits(document);

                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Same sequence as SaveRMAsync, including lot and handling unit creation.
        /// </summary>
        public async Task<Document> SaveEXAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                // Both steps leave allocations pointing at lots and handling units by id alone,
                // which is what SaveDocumentLineAllocationAsync writes.
                await AutoGenerateLots(document);
                await AutoGenerateHandlingUnits(document);

                bool isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));


                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Same sequence as SaveRMAsync, including lot and handling unit creation.
        /// </summary>
        public async Task<Document> SaveOPAsync(Document document)
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                throw new Exception("Documento sem linhas!");

            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                await FillRedundantFields(document);

                if (document.Id is null)
                {
                    await FillNumber(document);
                    await FillBarcode(document);
                }

                await AutoGenerateLots(document);
                await AutoGenerateHandlingUnits(document);

                // Read before the write, since AddAsync assigns the new document's Id.
                var isCreating = document.Id is null;

                document = await SaveDocumentAsync(document);

                await transaction.CommitAsync();

                if (isCreating)
                    await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
                else
                    await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));

                return document;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }

        /// <summary>
        /// Copies a stored document, with its lines and allocations, into a new document of type
        /// code "RM" in one fixed series. The new document records the source in RelatedDocumentId,
        /// and each new line records its source line in OriginDocumentLineId. The copy is written
        /// with the base AddAsync as one graph, without FillRedundantFields or SaveDocumentAsync.
        /// </summary>
        public async Task<Document> ConvertGTtoRM(Guid documentId)
        {
            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                // Find Document
                var document = await FindByIdAsync(documentId, ["DocumentLines", "DocumentLines.DocumentLineAllocations"]);

                // Document Type
                var documentTypes = await _documentTypeRepository.GetAllAsync();
                // First throws InvalidOperationException if no document type has the code "RM".
                var rmDocumentType = documentTypes.First(t => t.Code == "RM");

                // Series
                var serieses = await _seriesRepository.GetAllAsync();
                // The target series is picked by a fixed id; First throws if no stored series has
                // it.
                var rmSeries = serieses.First(t => t.Id == new Guid("EBCC79D4-342F-45C1-8EFE-499F5F59C272"));

                var lines = document.DocumentLines;
                // Lines are held aside while the header fields are rewritten, and attached again
                // further down.
                document.DocumentLines = null;

                // Keeping the old Id in RelatedDocumentId before clearing Id links the copy to its
                // source; a null Id makes AddAsync treat the object as a new document.
                document.RelatedDocumentId = document.Id;
                document.Id = null;

                document.DocumentTypeId = rmDocumentType.Id; // RM
                document.DocumentTypeCode = rmDocumentType.Code;
                document.DocumentTypeDescription = rmDocumentType.Description;

                document.SeriesId = rmSeries.Id;
                document.SeriesCode = rmSeries.Code;

                // Numbered and barcoded like FillNumber and FillBarcode, in the same type-code,
                // dot, series-code and six-digit format.
                document.Number = await GetNextNumber(document.DocumentTypeId!.Value, document.SeriesId!.Value);
                document.Barcode = document.DocumentTypeCode + "." + document.SeriesCode + document.Number.ToString("D6");

                foreach (var documentLine in lines)
                {
                    var originalLineId = documentLine.Id;

                    // The old line Id is saved as the origin before it is cleared, which lets
                    // GetDocumentWithRelatedList find the source document later.
                    documentLine.OriginDocumentLineId = originalLineId;
                    documentLine.Id = null;
                    documentLine.DocumentId = null;
                    documentLine.Document = null;

                    foreach (var allocation in documentLine.DocumentLineAllocations ?? [])
                    {
                        // Only the allocation's own id and its document and line ids are cleared,
                        // so the copies still point at the same lots, handling units and
                        // locations.
                        allocation.Id = null;
                        allocation.DocumentId = null;
                        allocation.DocumentLineId = null;
                    }
                }

                document.DocumentLines = lines;
                // DocumentLineAllocations on the header gathers the same allocation objects that
                // hang under the lines into one flat list.
                document.DocumentLineAllocations = document.DocumentLines?.SelectMany(dl => dl.DocumentLineAllocations ?? []).ToList();

                // The new graph is added as a whole inside the transaction; an exception before
                // the commit rolls it back.
                var result = await AddAsync(document);

                await transaction.CommitAsync();

                return result;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }


        public async Task<List<Document>> GetDocumentWithRelatedList(Guid id, string[]? includes = null)
        {
            Document document = await _documentRepository.FindByIdAsync(id, includes);

            var documents = new List<Document>();

            foreach (var documentLine in document.DocumentLines)
            {
                // Only lines with an origin line add anything; the origin line is loaded to reach
                // its DocumentId.
                if (documentLine.OriginDocumentLineId != null)
                {
                    var originalLine = await _documentLineRepository.FindByIdAsync(documentLine.OriginDocumentLineId.Value);

                    Document relatedDoc = await _documentRepository.FindByIdAsync(originalLine.DocumentId!.Value, includes);

                    // Documents are de-duplicated by Id, so several lines from the same source add
                    // it only once.
                    if (!documents.Any(d => d.Id == relatedDoc.Id))
                        documents.Add(relatedDoc);
                }
            }

            documents.Add(document);

            return documents;
        }




        #region Get
        /// <summary>
        /// The next number is the largest number stored for the type and series plus one; if the
        /// repository gives 0 when there are none yet, the first number is 1.
        /// </summary>
        public async Task<int> GetNextNumber(Guid typeId, Guid seriesId)
        {
            var number = await _documentRepository.GetMaxNumberAsync(typeId, seriesId);

            return number + 1;
        }

        /// <summary>
        /// Counts the matching documents first to work out the number of pages, then clamps the
        /// requested page before fetching it.
        /// </summary>
        public async Task<PaginatedResult<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
        {
            var totalItemCount = await _documentRepository.GetCountOfTypeAndSeriesAsync(documentTypeId, seriesId, search);
            // Pages are rounded up and never fewer than one: 45 items at 20 per page give 3 pages,
            // and 0 items give 1.
            var totalPages = (int)Math.Ceiling(totalItemCount / (double)pageSize);
            if (totalPages <= 0) totalPages = 1;


            // A page number of -1 asks for the last page.
            if (pageNumber == -1)
                pageNumber = totalPages;

            // The page is kept between 1 and the last page: with 3 pages, 9 becomes 3 and 0
            // becomes 1.
            pageNumber = Math.Min(pageNumber, totalPages);
            if (pageNumber < 1)
                pageNumber = 1;

            var items = new List<Document>();
            try
            {
                items = await _documentRepository.GetPaginatedOfTypeAndSeriesAsync(documentTypeId, seriesId, pageNumber, pageSize, search, includeProperties);
            }
            catch (Exception ex)
            {
                // The exception is written to the console and then rethrown unchanged.
                Console.WriteLine(ex);
                throw;
            }
            // CurrentPage holds the clamped page, which can differ from the one requested.
            return new PaginatedResult<Document>
            {
                Items = items,
                TotalPages = totalPages,
                CurrentPage = pageNumber,
                PageSize = pageSize,
                TotalItems = totalItemCount
            };
        }
        
        /// <summary>
        /// This and the methods below pass straight through to the document repository; filtering,
        /// ordering and the result on no match are decided there.
        /// </summary>
        public async Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId)
        {
            return await _documentRepository.GetLastDateAsync(documentTypeId, seriesId);
        }
        
        public async Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null)
        {
            return await _documentRepository.GetLastUpdatedAtAsync(seriesId);
        }

        public async Task<Document> FindByBarcodeAsync(string barcode, string[]? includes = null)
        {
            return await _documentRepository.FindByBarcodeAsync(barcode, includes);
        }

        public async Task<Document> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
        {
            return await _documentRepository.FindByRelatedDocumentIdAsync(id, includes);
        }

        public async Task<List<Document>> GetAllOfType(Guid documentTypeId, string[]? includes = null)
        {
            return await _documentRepository.GetAllOfType(documentTypeId, includes);
        }

        public async Task<List<Document>> GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null)
        {
            return await _documentRepository.GetAllOfTypeAndDate(documentTypeId, date, includes);
        }

        public async Task<List<Document>> GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null)
        {
            return await _documentRepository.GetAllOfTypeDateAndDestinationLocation(documentTypeId, date, locationId, includes);
        }

        public async Task<List<Document>> GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null)
        {
            return await _documentRepository.GetAllOfTypeSeriesAndSupplier(documentTypeId, seriesId, supplierId, includes);
        }

        public async Task<List<Document>> GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null)
        {
            return await _documentRepository.GetAllOfTypeSeriesAndCustomer(documentTypeId, seriesId, customerId, includes);
        }

        /// <summary>
        /// First, last, next and previous navigation within a type and series is computed by the
        /// repository, using orderCriteria when given.
        /// </summary>
        public async Task<Document> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            return await _documentRepository.GetFirstAsync(documentTypeId, seriesId, orderCriteria, includes);
        }
        public async Task<Document> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            return await _documentRepository.GetLastAsync(documentTypeId, seriesId, orderCriteria, includes);
        }
        public async Task<Document> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            return await _documentRepository.GetNextAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
        }
        public async Task<Document> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            return await _documentRepository.GetPreviousAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
        }
        #endregion

        // Sync

        public async Task<Document> SyncAsync(Document document)
        {
            // Applies one document from a sync feed. A null DocumentLines is refused, but an empty
            // list is accepted and, once synced, deletes all stored lines of the document.
            if (document.DocumentLines is null) throw new Exception("Documento sem linhas");

            // The lines are copied and detached so that the header is synced alone and its lines
            // are reconciled afterwards.
            var documentLines = document.DocumentLines.ToList();
            document.DocumentLines = null;
            
            // The incoming document must carry an Id; casting a null Id throws
            // InvalidOperationException.
            var dbDocument = await FindByIdAsync((Guid)document.Id!, ["DocumentLines.DocumentLineAllocations"]);
            // A stored document is replaced only when the incoming UpdatedAt is later. An equal or
            // older one is returned as it arrived, already stripped of its lines, and nothing is
            // written.
            if (dbDocument is not null)
            {
                // Skips updating if the incoming document is not newer than the stored one
                if (document.UpdatedAt <= dbDocument.UpdatedAt) return document;
                // Updated
                document = await _documentRepository.SyncAsync(document);
            }
            else
                document = await _documentRepository.SyncAsync(document);

            // Lines are reconciled only after the header has been synced; the early return above
            // skips this step.
            await SyncDocumentLines(document, documentLines);

            return document;
        }

        /// <summary>
        /// Syncs a batch in order inside a single transaction, so one failing document rolls back
        /// the whole batch: with three documents and the second throwing, none of the three is
        /// committed.
        /// </summary>
        public override async Task<List<Document>> SyncManyAsync(List<Document> documents)
        {
            await using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try
            {
                var result = new List<Document>();
                foreach (var document in documents)
                {
                    // SyncAsync opens no transaction of its own, so each document's writes join
                    // this outer one.
                    var syncedDocument = await SyncAsync(document);

                    result.Add(syncedDocument);
                }

                await transaction.CommitAsync();

                return result;
            }
            catch
            {
                await transaction.RollbackAsync();
                throw;
            }
        }
    }
}
