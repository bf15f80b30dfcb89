/*
 * Declares the contract for one remote call surface: asynchronous operations grouped by entity,
 * such as server and client releases, login, documents and their lines, inventory, products,
 * locations, users, terminals and report files. Most entity groups repeat the same shapes: single
 * lookups with a nullable result, full lists, lists changed since a DateTime, paged searches that
 * return a PaginatedResult, first/last/next/previous navigation driven by ordering criteria, add
 * and update calls that hand back an entity, and deletes that return a bool. Batch calls come in
 * two shapes: SaveMany methods, which return only created and updated counts, and SyncMany
 * methods, which return lists of entities. Every member returns a Task except the client-update
 * stream, which is an IAsyncEnumerable, so any shared state or ordering between calls is left to
 * the implementing class.
 */
using NuGet.Versioning;
using Shared.Common;
using Shared.Common.Enums;
using Shared.Common.Network;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Interfaces
{
    /// <summary>
    /// Every member is written with an explicit public modifier, which interfaces have allowed
    /// since C# 8 and which changes nothing, because interface members are public by default. None
    /// of the members has a default body, so adding, renaming or reordering the parameters of any
    /// one of them breaks every class that implements this interface and every caller that uses
    /// named arguments.
    /// </summary>
    public interface IApiHub
    {
        #region Update & Release

        /// <summary>
        /// Gets the current server version
        /// </summary>
        /// <returns>Server version</returns>
        public Task<SemanticVersion> Release_GetServerVersionAsync();

        /// <summary>
        /// Checks for server updates
        /// </summary>
        /// <returns>Latest server version</returns>
        public Task<SemanticVersion> Release_CheckForServerUpdatesAsync();

        /// <summary>
        /// Applies a server update
        /// </summary>
        /// <returns>True if successfull, else false</returns>
        public Task<bool> Release_ApplyServerUpdateAsync(SemanticVersion version);

        /// <summary>
        /// Gets a client update asynchronously.
        /// </summary>
        /// <returns>A list of <see cref="FileChunkResponse"/> requesting the client to delete files, update and download new ones, or update itself</returns>
        public IAsyncEnumerable<FileChunkResponse> Release_StreamApplicationUpdate(ApplicationType applicationType, CancellationToken cancellationToken);
        #endregion

        #region Authentication
        /// <summary>
        /// The result is a nullable value tuple, Nullable&lt;(User, string)&gt;, so callers must
        /// test HasValue or compare with null before deconstructing it into user and token; reading
        /// .Value on a null result throws InvalidOperationException.
        /// </summary>
        public Task<(User user, string token)?> Auth_Login(string username, string password);
        /// <summary>
        /// Has the same nullable tuple shape as Auth_Login, so one piece of caller code can handle
        /// the result of either login path.
        /// </summary>
        public Task<(User user, string token)?> Auth_LoginWithPinCode(string pinCode);
        #endregion

        #region ActivityStatus

        /// <summary>
        /// This group has only a full-list call, with no lookup by id and no changed-since variant,
        /// so callers who need one status must search the returned list themselves.
        /// </summary>
        public Task<List<ActivityStatus>> ActivityStatus_GetAllAsync(string[]? includes = null);

        #endregion


        #region BOM

        /// <summary>
        /// The return type is written fully qualified, while the parameters at BOM_AddAsync and
        /// BOM_UpdateAsync use the short name BOM through the using of Shared.Data.Entities; both
        /// point to the same type only while no other imported namespace also declares a BOM,
        /// otherwise the short name stops compiling as ambiguous.
        /// </summary>
        public Task<Shared.Data.Entities.BOM?> BOM_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Returns a non-nullable list, so the signature expresses "nothing found" as an empty list
        /// rather than as null.
        /// </summary>
        public Task<List<Shared.Data.Entities.BOM>> BOM_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Filters by the product's Guid and returns a list, which leaves room for more than one
        /// BOM for the same product.
        /// </summary>
        public Task<List<Shared.Data.Entities.BOM>> BOM_GetByProductIdAsync(Guid productId, string[]? includes = null);

        /// <summary>
        /// The saved entity comes back as the result, and nothing in the signature says the
        /// argument is changed in place, so callers should keep working with the returned instance
        /// rather than with the object they passed in.
        /// </summary>
        public Task<Shared.Data.Entities.BOM> BOM_AddAsync(BOM bom);

        /// <summary>
        /// Like the add call, this hands back an entity; replace local copies with the returned one
        /// so that any values the implementation sets are kept.
        /// </summary>
        public Task<Shared.Data.Entities.BOM> BOM_UpdateAsync(BOM bom);

        /// <summary>
        /// Takes the whole entity rather than just its id and reports the outcome only as a bool,
        /// so the caller must check the flag itself.
        /// </summary>
        public Task<bool> BOM_DeleteAsync(BOM bom);

        #endregion

        #region Company

        #region Actions

        /// <summary>
        /// Takes no key at all, and this group has no add or list call, so this interface treats
        /// the company as a single record; the nullable result must still be checked.
        /// </summary>
        public Task<Shared.Data.Entities.Company?> Company_GetAsync();

        /// <summary>
        /// Only an update is declared for the company record, with no add, so creating the first
        /// record is outside this interface.
        /// </summary>
        public Task<Shared.Data.Entities.Company> Company_UpdateAsync(Shared.Data.Entities.Company company);

        #endregion
        #endregion

        #region Country

        #region Actions

        /// <summary>
        /// The lookup is keyed by the iso2 string rather than by a Guid; the nullable result must
        /// be checked when no row matches the given text.
        /// </summary>
        public Task<Shared.Data.Entities.Country?> Country_FindByIso2Async(string iso2, string[]? includes = null);

        /// <summary>
        /// The changed-since calls across this interface take only a DateTime cut-off and no
        /// includes array, so related data can't be requested through them; the signature does not
        /// fix the DateTimeKind, so caller and implementation must agree on whether the value is
        /// UTC or local time.
        /// </summary>
        public Task<List<Shared.Data.Entities.Country>> Country_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Both optional parameters across these list calls default to null, so callers may call it
        /// with no arguments at all.
        /// </summary>
        public Task<List<Shared.Data.Entities.Country>> Country_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion


        #region Customer

        #region Actions

        /// <summary>
        /// Returns a nullable Customer; callers must handle null before reading any of its
        /// properties.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Looks up by the string code instead of the Guid id, with the same nullable result as the
        /// id lookup.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_FindByCodeAsync(string code, string[]? includes = null);

        /// <summary>
        /// A third way to find one customer, keyed by the vatNumber string; the result is nullable
        /// like the other lookups.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_FindByVatNumberAsync(string vatNumber, string[]? includes = null);


        /// <summary>
        /// Returns only customers whose change time is later than the cut-off, for incremental
        /// fetching; it carries no includes array.
        /// </summary>
        public Task<List<Shared.Data.Entities.Customer>> Customer_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Full list of customers, with an optional includes array.
        /// </summary>
        public Task<List<Shared.Data.Entities.Customer>> Customer_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// The signature does not say whether pageNumber counts from zero or one; the optional
        /// search text and includes array both default to null.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Customer>> Customer_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
        /// <summary>
        /// Differs from Customer_GetPaginatedAsync by adding a list of non-generic
        /// SerializableOrderCriterion placed before includes, so a positional caller of the first
        /// form cannot move to this one just by adding an argument at the end; the navigation calls
        /// below use the generic OrderCriterion&lt;Customer&gt; instead.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Customer>> Customer_GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<SerializableOrderCriterion>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Navigation starts here: the ordering criteria decide which record counts as first, and
        /// they are optional, defaulting to null.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Customer>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Counterpart of the first-record call under the same optional ordering criteria; the
        /// result is nullable.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Customer>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// currentId is the Guid of the record the caller is on; pass the same ordering criteria
        /// that produced it, or the step moves through a different sequence.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Customer>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Mirrors the next-record call in the other direction, with the same currentId and
        /// ordering rules and a nullable result.
        /// </summary>
        public Task<Shared.Data.Entities.Customer?> Customer_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Customer>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Hands back the saved Customer, as the other add calls do.
        /// </summary>
        public Task<Shared.Data.Entities.Customer> Customer_AddAsync(Shared.Data.Entities.Customer customer);

        /// <summary>
        /// Hands back the updated Customer; callers should keep the returned instance.
        /// </summary>
        public Task<Shared.Data.Entities.Customer> Customer_UpdateAsync(Shared.Data.Entities.Customer customer);

        /// <summary>
        /// Takes the full Customer and returns a bool outcome.
        /// </summary>
        public Task<bool> Customer_DeleteAsync(Shared.Data.Entities.Customer customer);
        #endregion
        #region Sync

        /// <summary>
        /// Sends a whole list in one call and gets back only a named tuple of createdCount and
        /// updatedCount, so the caller learns how many rows were inserted versus changed but not
        /// the saved entities themselves.
        /// </summary>
        public Task<(int createdCount, int updatedCount)> Customer_SaveManyAsync(List<Shared.Data.Entities.Customer> customers);
        #endregion
        #endregion


        #region Document

        #region Actions

        /// <summary>
        /// Takes any IEnumerable&lt;Guid&gt;, so a lazily built sequence is enumerated by the
        /// implementation; the signature does not promise one result per id or any result order, so
        /// match results by Id.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);


        /// <summary>
        /// Returns a list for a single id: both the document and its related documents come back in
        /// one flat list.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetDocumentWithRelatedList(Guid id, string[]? includes = null);


        /// <summary>
        /// Filters only by document type Guid and returns every match as a list.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetAllOfType(Guid documentTypeId, string[]? includes = null);


        /// <summary>
        /// Adds a DateTime to the type filter; the signature does not fix whether the time-of-day
        /// part of the date is used.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null);


        /// <summary>
        /// Narrows the type-and-date filter further by a destination location Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null);


        /// <summary>
        /// seriesId and supplierId are nullable Guids, so the caller may pass null for either one.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null);

        /// <summary>
        /// Same shape as the supplier variant but filtered by a nullable customer Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null);

        /// <summary>
        /// Both keys are nullable, and so is the returned DateTime, which callers must check before
        /// use.
        /// </summary>
        public Task<DateTime?> Document_GetLastDateAsync(Guid? documentTypeId, Guid? seriesId);


        /// <summary>
        /// seriesId defaults to null so the call can be made with no arguments; the nullable
        /// DateTime result must be checked.
        /// </summary>
        public Task<DateTime?> Document_GetLastUpdatedAtAsync(Guid? seriesId = null);


        /// <summary>
        /// Nullable single-document lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_FindByIdAsync(Guid documentId, string[]? includes = null);


        /// <summary>
        /// Looks up one document by its barcode string; the result is nullable.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_FindByBarcodeAsync(string barcode, string[]? includes = null);


        /// <summary>
        /// Finds one document from the Guid of a related document and returns null-capable Document
        /// rather than a list.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Paged documents with free-text search and an optional includes array.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Document>> Document_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);

        /// <summary>
        /// Type and series are nullable here, and the last parameter is named includeProperties
        /// rather than includes, so named-argument callers must use that exact name.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Document>> Document_GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);


        /// <summary>
        /// Unlike the other navigation families, document navigation is scoped by documentTypeId
        /// and seriesId, both required non-nullable Guids.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Shared.Data.Entities.Document>>? orderCriteria = null, string[]? includes = null);


        /// <summary>
        /// Same required type and series scope as the first-document call.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Shared.Data.Entities.Document>>? orderCriteria = null, string[]? includes = null);


        /// <summary>
        /// Requires type, series and the currentId of the record being viewed; keep all three and
        /// the ordering criteria unchanged between steps.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Shared.Data.Entities.Document>>? orderCriteria = null, string[]? includes = null);


        /// <summary>
        /// Mirrors the next-document call with the same scope and ordering rules.
        /// </summary>
        public Task<Shared.Data.Entities.Document?> Document_GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Shared.Data.Entities.Document>>? orderCriteria = null, string[]? includes = null);


        /// <summary>
        /// Returns the saved Document; use the returned instance.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_AddAsync(Shared.Data.Entities.Document document);


        /// <summary>
        /// Returns the updated Document; use the returned instance.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_UpdateAsync(Shared.Data.Entities.Document document);


        /// <summary>
        /// Changes status by document Guid and a status code string rather than by passing an
        /// entity, and returns the resulting Document.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SetDocumentStatusAsync(Guid documentId, string documentStatusCode);


        /// <summary>
        /// This and the next seven save calls share one signature, taking and returning a Document,
        /// so calling the wrong one still compiles; choosing the right method for a document is up
        /// to the caller.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveECAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Same Document-in, Document-out signature as the neighbouring save calls.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveRMAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Same Document-in, Document-out signature as the neighbouring save calls.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveGRAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Same Document-in, Document-out signature as the neighbouring save calls.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveGTAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Same Document-in, Document-out signature as the neighbouring save calls.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveRFAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Same Document-in, Document-out signature as the neighbouring save calls.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveEXAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Same Document-in, Document-out signature as the neighbouring save calls.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveMSAsync(Shared.Data.Entities.Document document);
        /// <summary>
        /// Last of the eight save calls that share the same Document-in, Document-out signature.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_SaveOPAsync(Shared.Data.Entities.Document document);


        /// <summary>
        /// Takes only the source document's Guid and returns a Document, so callers should use the
        /// returned entity as the result of the conversion.
        /// </summary>
        public Task<Shared.Data.Entities.Document> Document_ConvertGTtoRM(Guid documentId);

        #endregion
        #region Sync

        /// <summary>
        /// Unlike the SaveMany calls that return counts, this batch call returns a list of Document
        /// entities.
        /// </summary>
        public Task<List<Shared.Data.Entities.Document>> Document_SyncManyAsync(List<Shared.Data.Entities.Document> documents);

        #endregion
        #endregion

        #region DocumentLine

        #region Actions

        /// <summary>
        /// Lines are fetched by their parent document's Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentLine>> DocumentLine_GetByDocumentIdAsync(Guid documentId, string[]? includes = null);


        /// <summary>
        /// Returns the saved line; no delete call for lines is declared in this interface.
        /// </summary>
        public Task<Shared.Data.Entities.DocumentLine> DocumentLine_AddAsync(Shared.Data.Entities.DocumentLine documentLine);


        /// <summary>
        /// Returns the updated DocumentLine.
        /// </summary>
        public Task<Shared.Data.Entities.DocumentLine> DocumentLine_UpdateAsync(Shared.Data.Entities.DocumentLine documentLine);
        #endregion
        #endregion

        #region DocumentLineAllocation

        #region Actions

        /// <summary>
        /// Allocations are reached only through their document line's Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentLineAllocation>> DocumentLineAllocation_GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null);

        #endregion
        #endregion


        #region DocumentType

        #region Actions

        /// <summary>
        /// The DocumentType members are split across two regions with the same name; regions affect
        /// only the editor and have no effect on compilation.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentType>> DocumentType_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion


        #region DocumentType

        #region Actions

        /// <summary>
        /// Second DocumentType region; it holds only the changed-since call.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentType>> DocumentType_GetUpdatedSinceAsync(DateTime dateTime);

        #endregion
        #endregion



        #region DocumentStatus

        #region Actions

        /// <summary>
        /// Single status lookup by code string, with a nullable result.
        /// </summary>
        public Task<Shared.Data.Entities.DocumentStatus?> DocumentStatus_FindByCodeAsync(string code, string[]? includes = null);

        /// <summary>
        /// Full list of statuses.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentStatus>> DocumentStatus_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion


        #region DocumentStatus

        #region Actions

        /// <summary>
        /// Changed-since call for statuses, kept in a second region with the same name.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(DateTime dateTime);

        #endregion
        #endregion
        #region DocumentTypeDocumentStatusMapping

        #region Actions

        /// <summary>
        /// Nullable mapping lookup by its own Guid.
        /// </summary>
        public Task<Shared.Data.Entities.DocumentTypeDocumentStatusMapping?> DocumentTypeDocumentStatusMapping_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Full list of type-to-status mappings.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Mappings filtered by the document type Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null);
        #endregion
        #endregion


        #region DocumentTypeDocumentStatusMapping

        #region Actions

        /// <summary>
        /// Changed-since call for the mappings, in a second region with the same name.
        /// </summary>
        public Task<List<Shared.Data.Entities.DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(DateTime dateTime);

        #endregion
        #endregion

        #region Driver

        #region Actions

        /// <summary>
        /// Unlike most id lookups here, the result is declared non-nullable, so the compiler's
        /// nullable checks will not ask callers to test it for null.
        /// </summary>
        public Task<Shared.Data.Entities.Driver> Driver_FindByIdAsync(Guid id, string[]? includes = null);


        /// <summary>
        /// Full list of drivers.
        /// </summary>
        public Task<List<Shared.Data.Entities.Driver>> Driver_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of drivers, with no includes array.
        /// </summary>
        public Task<List<Shared.Data.Entities.Driver>> Driver_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// The last parameter is named includeProperties here, not includes.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Driver>> Driver_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First driver under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Driver?> Driver_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Driver>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last driver under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Driver?> Driver_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Driver>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Pass the current driver's Guid and the same criteria used to reach it.
        /// </summary>
        public Task<Shared.Data.Entities.Driver?> Driver_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Driver>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Reverse step using the same currentId and ordering rules.
        /// </summary>
        public Task<Shared.Data.Entities.Driver?> Driver_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Driver>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Driver.
        /// </summary>
        public Task<Shared.Data.Entities.Driver> Driver_AddAsync(Shared.Data.Entities.Driver driver);

        /// <summary>
        /// Returns the updated Driver.
        /// </summary>
        public Task<Shared.Data.Entities.Driver> Driver_UpdateAsync(Shared.Data.Entities.Driver driver);

        /// <summary>
        /// The parameter type is the short name Driver, which resolves through the using of
        /// Shared.Data.Entities to the same type as the qualified names around it.
        /// </summary>
        public Task<bool> Driver_DeleteAsync(Driver driver);
        #endregion
        #region Sync

        /// <summary>
        /// Batch save of drivers that reports only created and updated counts.
        /// </summary>
        public Task<(int createdCount, int updatedCount)> Driver_SaveManyAsync(List<Shared.Data.Entities.Driver> drivers);

        #endregion
        #endregion

        #region EggGraderType

        #region Actions

        /// <summary>
        /// Full list of egg grader types.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGraderType>> EggGraderType_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of egg grader types.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGraderType>> EggGraderType_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// The result is declared non-nullable, unlike the nullable id lookups in most other
        /// groups.
        /// </summary>
        public Task<Shared.Data.Entities.EggGraderType> EggGraderType_FindByIdAsync(Guid id, string[]? includes = null);
        #endregion
        #endregion

        #region EggGraderProductionSystemMapping

        #region Actions

        /// <summary>
        /// Full list of grader-to-production-system mappings.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of these mappings.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Nullable lookup of one mapping by its Guid.
        /// </summary>
        public Task<Shared.Data.Entities.EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// The Guid parameter is named id although it filters by egg grader, so a named-argument
        /// caller writes id: here.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Returns the saved mapping.
        /// </summary>
        public Task<Shared.Data.Entities.EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);

        /// <summary>
        /// Returns the updated mapping.
        /// </summary>
        public Task<Shared.Data.Entities.EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);

        /// <summary>
        /// Takes the whole mapping and returns a bool outcome.
        /// </summary>
        public Task<bool> EggGraderProductionSystemMapping_DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping);

        #endregion
        #endregion

        #region EggGrader

        #region Actions

        /// <summary>
        /// Full list of egg graders.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGrader>> EggGrader_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of egg graders.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGrader>> EggGrader_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged graders; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.EggGrader>> EggGrader_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// Nullable lookup of one grader by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.EggGrader?> EggGrader_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Returns the saved EggGrader.
        /// </summary>
        public Task<Shared.Data.Entities.EggGrader> EggGrader_AddAsync(EggGrader eggGrader);

        /// <summary>
        /// Returns the updated EggGrader.
        /// </summary>
        public Task<Shared.Data.Entities.EggGrader> EggGrader_UpdateAsync(EggGrader eggGrader);

        /// <summary>
        /// Takes the whole grader and returns a bool outcome.
        /// </summary>
        public Task<bool> EggGrader_DeleteAsync(EggGrader eggGrader);

        #endregion
        #endregion

        #region EggGrade

        #region Actions

        /// <summary>
        /// Egg grades are exposed read-only here: only a full list and a changed-since list.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGrade>> EggGrade_GetAllAsync(string[]? includes = null);


        /// <summary>
        /// Changed-since list of egg grades.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggGrade>> EggGrade_GetUpdatedSinceAsync(DateTime dateTime);
        #endregion
        #endregion


        #region EggProductionSystem

        #region Actions

        /// <summary>
        /// Production systems are also read-only through this interface.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggProductionSystem>> EggProductionSystem_GetAllAsync(string[]? includes = null);


        /// <summary>
        /// Changed-since list of production systems.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggProductionSystem>> EggProductionSystem_GetUpdatedSinceAsync(DateTime dateTime);
        #endregion
        #endregion


        #region EggSize

        #region Actions

        /// <summary>
        /// Egg sizes are read-only through this interface.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggSize>> EggSize_GetAllAsync(string[]? includes = null);


        /// <summary>
        /// Changed-since list of egg sizes.
        /// </summary>
        public Task<List<Shared.Data.Entities.EggSize>> EggSize_GetUpdatedSinceAsync(DateTime dateTime);
        #endregion
        #endregion


        #region Employee

        #region Actions

        /// <summary>
        /// Nullable employee lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Employee?> Employee_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Nullable employee lookup by code string.
        /// </summary>
        public Task<Shared.Data.Entities.Employee?> Employee_FindByCodeAsync(string code, string[]? includes = null);

        /// <summary>
        /// Changed-since list of employees.
        /// </summary>
        public Task<List<Shared.Data.Entities.Employee>> Employee_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Full list of employees.
        /// </summary>
        public Task<List<Shared.Data.Entities.Employee>> Employee_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Paged employees with optional search text.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Employee>> Employee_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);

        /// <summary>
        /// First employee under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Employee?> Employee_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Employee>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last employee under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Employee?> Employee_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Employee>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Employee?> Employee_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Employee>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Employee?> Employee_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Employee>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Employee.
        /// </summary>
        public Task<Shared.Data.Entities.Employee> Employee_AddAsync(Shared.Data.Entities.Employee employee);

        /// <summary>
        /// Returns the updated Employee.
        /// </summary>
        public Task<Shared.Data.Entities.Employee> Employee_UpdateAsync(Shared.Data.Entities.Employee employee);

        /// <summary>
        /// Takes the whole employee and returns a bool outcome.
        /// </summary>
        public Task<bool> Employee_DeleteAsync(Shared.Data.Entities.Employee employee);
        #endregion

        #region Sync

        /// <summary>
        /// Batch save of employees that reports only created and updated counts.
        /// </summary>
        public Task<(int createdCount, int updatedCount)> Employee_SaveManyAsync(List<Shared.Data.Entities.Employee> employees);

        #endregion
        #endregion


        #region HandlingUnit

        #region Actions

        /// <summary>
        /// The optional HandlingUnitFilter comes before includes, so a caller that wants includes
        /// without a filter must pass null for the filter or use a named argument.
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnit>> HandlingUnit_GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null);

        /// <summary>
        /// Unlike most changed-since calls, this one also takes the optional filter and includes
        /// array, placed after the DateTime.
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnit>> HandlingUnit_GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null);

        /// <summary>
        /// Takes any IEnumerable&lt;Guid&gt;; match the results by Id rather than by position.
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnit>> HandlingUnit_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);
        #endregion

        #region Sync
        /// <summary>
        /// Batch sync of handling units that returns a list of entities rather than counts.
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnit>> HandlingUnit_SyncManyAsync(List<Shared.Data.Entities.HandlingUnit> handlingUnits);

        #endregion
        #endregion


        #region HandlingUnitType


        #region Actions
        /// <summary>
        /// Full list of handling unit types.
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnitType>> HandlingUnitType_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Nullable lookup of one handling unit type by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType?> HandlingUnitType_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Changed-since list of handling unit types.
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnitType>> HandlingUnitType_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged handling unit types with optional search text.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);

        /// <summary>
        /// First handling unit type under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType?> HandlingUnitType_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.HandlingUnitType>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last handling unit type under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType?> HandlingUnitType_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.HandlingUnitType>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType?> HandlingUnitType_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.HandlingUnitType>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType?> HandlingUnitType_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.HandlingUnitType>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved HandlingUnitType.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType> HandlingUnitType_AddAsync(Shared.Data.Entities.HandlingUnitType handlingUnitType);

        /// <summary>
        /// Returns the updated HandlingUnitType.
        /// </summary>
        public Task<Shared.Data.Entities.HandlingUnitType> HandlingUnitType_UpdateAsync(Shared.Data.Entities.HandlingUnitType handlingUnitType);

        /// <summary>
        /// Takes the whole type and returns a bool outcome.
        /// </summary>
        public Task<bool> HandlingUnitType_DeleteAsync(Shared.Data.Entities.HandlingUnitType handlingUnitType);
        #endregion
        #endregion


        #region Inventory

        #region Actions
        /// <summary>
        /// Gets the stock levels for all products, optionally filtered
        /// </summary>
        public Task<List<StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter? filter = null);

        /// <summary>
        /// Gets the handling units in a specific location
        /// </summary>
        public Task<List<Shared.Data.Entities.HandlingUnit>> Inventory_GetHandlingUnitsInLocationAsync(Guid locationId,
            string[]? includes = null);

        /// <summary>
        /// Gets stock history for a specific product
        /// </summary>
        public Task<List<StockMovement>> Inventory_GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null);

        /// <summary>
        /// Gets the current stock balance for a specific product
        /// </summary>
        public Task<StockBalance> Inventory_GetStockBalanceAsync(Guid productId);

        /// <summary>
        /// Gets current stock for a list of products
        /// </summary>
        public Task<Dictionary<Guid, double>> Inventory_GetCurrentStockForProductsAsync(List<Guid> productIds);
        #endregion
        #endregion

        #region Location

        #region Actions

        /// <summary>
        /// Nullable location lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Location?> Location_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Changed-since list of locations.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Full list of locations.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Paged locations; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Location>> Location_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First location under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Location?> Location_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Location>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last location under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Location?> Location_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Location>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Location?> Location_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Location>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Location?> Location_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Location>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Location.
        /// </summary>
        public Task<Shared.Data.Entities.Location> Location_AddAsync(Shared.Data.Entities.Location location);

        /// <summary>
        /// Returns the updated Location.
        /// </summary>
        public Task<Shared.Data.Entities.Location> Location_UpdateAsync(Shared.Data.Entities.Location location);

        /// <summary>
        /// Takes the whole location and returns a bool outcome.
        /// </summary>
        public Task<bool> Location_DeleteAsync(Shared.Data.Entities.Location location);

        /// <summary>
        /// Filtered location list with no key argument, only the optional includes array.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetWithEggProductionAsync(string[]? includes = null);

        /// <summary>
        /// Same filter as the previous call, narrowed by a building Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null);

        /// <summary>
        /// Another key-free filtered list of locations.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetWithStockAsync(string[]? includes = null);

        /// <summary>
        /// Narrows the previous filter to one building by its Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null);

        /// <summary>
        /// Same filter, but for the locations outside the given building Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.Location>> Location_GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null);

        #endregion
        #endregion


        #region LocationType

        #region Actions

        /// <summary>
        /// Nullable location type lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.LocationType?> LocationType_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Full list of location types.
        /// </summary>
        public Task<List<Shared.Data.Entities.LocationType>> LocationType_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of location types.
        /// </summary>
        public Task<List<Shared.Data.Entities.LocationType>> LocationType_GetUpdatedSinceAsync(DateTime dateTime);
        #endregion
        #endregion



        #region Lot

        #region Actions

        /// <summary>
        /// Nullable lot lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Lot?> Lot_FindByIdAsync(Guid id, string[]? includes = null);
        /// <summary>
        /// Batch lookup by an IEnumerable of Guids; match the results by Id.
        /// </summary>
        public Task<List<Shared.Data.Entities.Lot>> Lot_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null);

        /// <summary>
        /// The optional LotFilter comes before includes, as with handling units.
        /// </summary>
        public Task<List<Shared.Data.Entities.Lot>> Lot_GetAllAsync(LotFilter? filter = null, string[]? includes = null);

        /// <summary>
        /// The changed-since call for lots also accepts the optional filter and includes array.
        /// </summary>
        public Task<List<Shared.Data.Entities.Lot>> Lot_GetUpdatedSinceAsync(DateTime dateTime,
            LotFilter? filter = null, string[]? includes = null);

        /// <summary>
        /// Paged lots with optional search text.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Lot>> Lot_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);
        #endregion

        #region Sync

        /// <summary>
        /// Batch sync of lots that returns a list of entities rather than counts.
        /// </summary>
        public Task<List<Shared.Data.Entities.Lot>> Lot_SyncManyAsync(List<Shared.Data.Entities.Lot> lots);

        #endregion
        #endregion


        #region LotType

        #region Actions

        /// <summary>
        /// Nullable lot type lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.LotType?> LotType_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Full list of lot types.
        /// </summary>
        public Task<List<Shared.Data.Entities.LotType>> LotType_GetAllAsync(string[]? includes = null);


        /// <summary>
        /// Changed-since list of lot types.
        /// </summary>
        public Task<List<Shared.Data.Entities.LotType>> LotType_GetUpdatedSinceAsync(DateTime dateTime);
        #endregion
        #endregion

        #region Product

        #region Actions

        /// <summary>
        /// Nullable product lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Needs both the supplier Guid and the reference string; the same reference under another
        /// supplier is a different key.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null);


        /// <summary>
        /// Also keyed by supplier Guid, this time with the gtin string.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null);


        /// <summary>
        /// Looks up by reference alone, with no supplier Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_FindByReferenceAsync(string reference, string[]? includes = null);

        /// <summary>
        /// Full list of products.
        /// </summary>
        public Task<List<Shared.Data.Entities.Product>> Product_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Products filtered by a product type Guid.
        /// </summary>
        public Task<List<Shared.Data.Entities.Product>> Product_GetOfTypeAsync(Guid productTypeId, string[]? includes = null);

        /// <summary>
        /// Changed-since list of products.
        /// </summary>
        public Task<List<Shared.Data.Entities.Product>> Product_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// The optional ProductFilter sits between search and includeProperties, so positional
        /// callers must keep that order.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Product>> Product_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, ProductFilter? filter = null, string[]? includeProperties = null);

        /// <summary>
        /// First product under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Product>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last product under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Product>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Product>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Product?> Product_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Product>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Product.
        /// </summary>
        public Task<Shared.Data.Entities.Product> Product_AddAsync(Shared.Data.Entities.Product product);

        /// <summary>
        /// Returns the updated Product.
        /// </summary>
        public Task<Shared.Data.Entities.Product> Product_UpdateAsync(Shared.Data.Entities.Product product);

        /// <summary>
        /// The parameter uses the short type name Product, resolved through the using of
        /// Shared.Data.Entities.
        /// </summary>
        public Task<bool> Product_DeleteAsync(Product product);

        #endregion

        #region Sync

        /// <summary>
        /// Batch save of products that reports only created and updated counts.
        /// </summary>
        public Task<(int createdCount, int updatedCount)> Product_SaveManyAsync(List<Shared.Data.Entities.Product> products);

        #endregion
        #endregion


        #region ProductHandlingUnitTypeMapping

        #region Actions

        /// <summary>
        /// The optional mapping filter precedes includes.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null);

        /// <summary>
        /// Nullable lookup of one product-to-handling-unit-type mapping by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Changed-since list of these mappings.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged mappings with optional search text.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved mapping.
        /// </summary>
        public Task<Shared.Data.Entities.ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(Shared.Data.Entities.ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);

        /// <summary>
        /// Returns the updated mapping.
        /// </summary>
        public Task<Shared.Data.Entities.ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(Shared.Data.Entities.ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);

        /// <summary>
        /// Takes the whole mapping and returns a bool outcome.
        /// </summary>
        public Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(Shared.Data.Entities.ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
        #endregion
        #endregion
        #region ProductEggSizeMapping

        #region Actions
        /// <summary>
        /// The optional ProductEggSizeMappingFilter precedes includes.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null);

        /// <summary>
        /// Changed-since list of product egg size mappings.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Nullable lookup of one mapping by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.ProductEggSizeMapping?> ProductEggSizeMapping_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// The parameter is named id although it filters by product, so named-argument callers
        /// write id: here.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Returns the saved mapping.
        /// </summary>
        public Task<Shared.Data.Entities.ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping);

        /// <summary>
        /// Returns the updated mapping.
        /// </summary>
        public Task<Shared.Data.Entities.ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping);

        /// <summary>
        /// Takes the whole mapping and returns a bool outcome.
        /// </summary>
        public Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping);

        #endregion
        #endregion


        #region ProductionState

        #region Actions

        /// <summary>
        /// Production states are exposed only as a full list.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductionState>> ProductionState_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion


        #region ProductType

        #region Actions

        /// <summary>
        /// Product types are exposed only as a full list.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductType>> ProductType_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion


        #region ProductCategory

        #region Actions

        /// <summary>
        /// Product categories are exposed only as a full list.
        /// </summary>
        public Task<List<Shared.Data.Entities.ProductCategory>> ProductCategory_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion


        #region Series

        #region Actions

        /// <summary>
        /// Nullable series lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Series?> Series_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Nullable series lookup by code string.
        /// </summary>
        public Task<Shared.Data.Entities.Series?> Series_FindByCodeAsync(string code, string[]? includes = null);

        /// <summary>
        /// Full list of series.
        /// </summary>
        public Task<List<Shared.Data.Entities.Series>> Series_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of series.
        /// </summary>
        public Task<List<Shared.Data.Entities.Series>> Series_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged series; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Series>> Series_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First series under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Series?> Series_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Series>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last series under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Series?> Series_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Series>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Series?> Series_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Series>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Series?> Series_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Series>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Series.
        /// </summary>
        public Task<Shared.Data.Entities.Series> Series_AddAsync(Shared.Data.Entities.Series series);

        /// <summary>
        /// Returns the updated Series.
        /// </summary>
        public Task<Shared.Data.Entities.Series> Series_UpdateAsync(Shared.Data.Entities.Series series);

        /// <summary>
        /// Takes the whole series and returns a bool outcome.
        /// </summary>
        public Task<bool> Series_DeleteAsync(Shared.Data.Entities.Series series);
        #endregion
        #endregion

        #region Supplier

        #region Actions

        /// <summary>
        /// Nullable supplier lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier?> Supplier_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Nullable supplier lookup by code string.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier?> Supplier_FindByCodeAsync(string code, string[]? includes = null);

        /// <summary>
        /// Full list of suppliers.
        /// </summary>
        public Task<List<Shared.Data.Entities.Supplier>> Supplier_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of suppliers.
        /// </summary>
        public Task<List<Shared.Data.Entities.Supplier>> Supplier_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged suppliers; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Supplier>> Supplier_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First supplier under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier?> Supplier_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Supplier>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last supplier under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier?> Supplier_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Supplier>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier?> Supplier_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Supplier>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier?> Supplier_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Supplier>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Supplier.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier> Supplier_AddAsync(Shared.Data.Entities.Supplier supplier);

        /// <summary>
        /// Returns the updated Supplier.
        /// </summary>
        public Task<Shared.Data.Entities.Supplier> Supplier_UpdateAsync(Shared.Data.Entities.Supplier supplier);

        /// <summary>
        /// Takes the whole supplier and returns a bool outcome.
        /// </summary>
        public Task<bool> Supplier_DeleteAsync(Shared.Data.Entities.Supplier supplier);
        #endregion
        #region Sync

        /// <summary>
        /// Batch save of suppliers that reports only created and updated counts.
        /// </summary>
        public Task<(int createdCount, int updatedCount)> Supplier_SaveManyAsync(List<Shared.Data.Entities.Supplier> suppliers);
        #endregion
        #endregion

        #region Terminal

        #region Actions

        /// <summary>
        /// Nullable terminal lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal?> Terminal_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Nullable terminal lookup by code string.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal?> Terminal_FindByCodeAsync(string code, string[]? includes = null);

        /// <summary>
        /// Changed-since list of terminals.
        /// </summary>
        public Task<List<Shared.Data.Entities.Terminal>> Terminal_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged terminals; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Terminal>> Terminal_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First terminal under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal?> Terminal_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Terminal>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last terminal under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal?> Terminal_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Terminal>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal?> Terminal_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Terminal>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal?> Terminal_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Terminal>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Full list of terminals, declared after the navigation calls rather than before them as
        /// in other groups; order inside an interface has no effect.
        /// </summary>
        public Task<List<Shared.Data.Entities.Terminal>> Terminal_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Returns the saved Terminal.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal> Terminal_AddAsync(Terminal terminal);

        /// <summary>
        /// Returns the updated Terminal.
        /// </summary>
        public Task<Shared.Data.Entities.Terminal> Terminal_UpdateAsync(Terminal terminal);

        /// <summary>
        /// Takes the whole terminal and returns a bool outcome.
        /// </summary>
        public Task<bool> Terminal_DeleteAsync(Terminal terminal);
        #endregion
        #endregion


        #region TerminalScreen

        #region Actions

        /// <summary>
        /// Terminal screens are exposed only as a full list.
        /// </summary>
        public Task<List<Shared.Data.Entities.TerminalScreen>> TerminalScreen_GetAllAsync(string[]? includes = null);

        #endregion
        #endregion

        #region TerminalTemplate

        #region Actions

        /// <summary>
        /// Full list of terminal templates.
        /// </summary>
        public Task<List<Shared.Data.Entities.TerminalTemplate>> TerminalTemplate_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of terminal templates.
        /// </summary>
        public Task<List<Shared.Data.Entities.TerminalTemplate>> TerminalTemplate_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged templates with optional search text.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.TerminalTemplate>> TerminalTemplate_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null);

        /// <summary>
        /// Nullable template lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate?> TerminalTemplate_FindByIdAsync(Guid id, string[]? includes = null);


        /// <summary>
        /// First template under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate?> TerminalTemplate_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
        /// <summary>
        /// Last template under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate?> TerminalTemplate_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate?> TerminalTemplate_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.TerminalTemplate>>? orderCriteria = null, string[]? includes = null);
        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate?> TerminalTemplate_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.TerminalTemplate>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved TerminalTemplate.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate> TerminalTemplate_AddAsync(Shared.Data.Entities.TerminalTemplate terminalTemplate);

        /// <summary>
        /// Returns the updated TerminalTemplate.
        /// </summary>
        public Task<Shared.Data.Entities.TerminalTemplate> TerminalTemplate_UpdateAsync(Shared.Data.Entities.TerminalTemplate terminalTemplate);

        /// <summary>
        /// Takes the whole template and returns a bool outcome.
        /// </summary>
        public Task<bool> TerminalTemplate_DeleteAsync(Shared.Data.Entities.TerminalTemplate terminalTemplate);
        #endregion
        #endregion

        #region TerminalTemplateScreen

        #region Actions

        /// <summary>
        /// Template screens are exposed only as a full list.
        /// </summary>
        public Task<List<Shared.Data.Entities.TerminalTemplateScreen>> TerminalTemplateScreen_GetAllAsync(string[]? includes = null);
        #endregion
        #endregion

        #region UOM

        #region Actions

        /// <summary>
        /// Nullable UOM lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.UOM?> UOM_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Full list of UOM records.
        /// </summary>
        public Task<List<Shared.Data.Entities.UOM>> UOM_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of UOM records.
        /// </summary>
        public Task<List<Shared.Data.Entities.UOM>> UOM_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged UOM records; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.UOM>> UOM_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First UOM under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.UOM?> UOM_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.UOM>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last UOM under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.UOM?> UOM_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.UOM>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.UOM?> UOM_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.UOM>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.UOM?> UOM_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.UOM>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved UOM.
        /// </summary>
        public Task<Shared.Data.Entities.UOM> UOM_AddAsync(Shared.Data.Entities.UOM uom);
        /// <summary>
        /// Returns the updated UOM.
        /// </summary>
        public Task<Shared.Data.Entities.UOM> UOM_UpdateAsync(Shared.Data.Entities.UOM uom);

        /// <summary>
        /// Takes the whole UOM and returns a bool outcome.
        /// </summary>
        public Task<bool> UOM_DeleteAsync(Shared.Data.Entities.UOM uom);
        #endregion
        #endregion


        #region UOMCategory

        #region Actions

        /// <summary>
        /// Full list of UOM categories.
        /// </summary>
        public Task<List<Shared.Data.Entities.UOMCategory>> UOMCategory_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of UOM categories.
        /// </summary>
        public Task<List<Shared.Data.Entities.UOMCategory>> UOMCategory_GetUpdatedSinceAsync(DateTime dateTime);
        #endregion
        #endregion


        #region User

        #region Actions

        /// <summary>
        /// Full list of users.
        /// </summary>
        public Task<List<Shared.Data.Entities.User>> User_GetAllAsync(string[]? includes = null);


        /// <summary>
        /// Nullable user lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_FindByIdAsync(Guid id, string[]? includes = null);


        /// <summary>
        /// Nullable user lookup by username string.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_FindByUsernameAsync(string username, string[]? includes = null);


        /// <summary>
        /// Finds a user from a pin code string alone; the result is nullable, so callers must
        /// handle a code that matches nobody.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_FindByPinCodeAsync(string pinCode, string[]? includes = null);


        /// <summary>
        /// Returns only a bool, so a pin code can be tested without receiving the matching User;
        /// userId is an optional nullable Guid that defaults to null.
        /// </summary>
        public Task<bool> User_PinCodeExistsAsync(string pinCode, Guid? userId = null);

        /// <summary>
        /// Changed-since list of users.
        /// </summary>
        public Task<List<Shared.Data.Entities.User>> User_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged users; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.User>> User_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// First user under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.User>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last user under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.User>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.User>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.User?> User_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.User>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved User.
        /// </summary>
        public Task<Shared.Data.Entities.User> User_AddAsync(Shared.Data.Entities.User user);

        /// <summary>
        /// Returns the updated User.
        /// </summary>
        public Task<Shared.Data.Entities.User> User_UpdateAsync(Shared.Data.Entities.User user);

        /// <summary>
        /// Takes the whole user and returns a bool outcome.
        /// </summary>
        public Task<bool> User_DeleteAsync(Shared.Data.Entities.User user);


        #endregion
        #endregion

        #region Vehicle

        #region Actions

        /// <summary>
        /// Full list of vehicles.
        /// </summary>
        public Task<List<Shared.Data.Entities.Vehicle>> Vehicle_GetAllAsync(string[]? includes = null);

        /// <summary>
        /// Changed-since list of vehicles.
        /// </summary>
        public Task<List<Shared.Data.Entities.Vehicle>> Vehicle_GetUpdatedSinceAsync(DateTime dateTime);

        /// <summary>
        /// Paged vehicles; the last parameter is named includeProperties.
        /// </summary>
        public Task<PaginatedResult<Shared.Data.Entities.Vehicle>> Vehicle_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null);

        /// <summary>
        /// Nullable vehicle lookup by Guid.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle?> Vehicle_FindByIdAsync(Guid id, string[]? includes = null);

        /// <summary>
        /// Nullable vehicle lookup by licensePlate string.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle?> Vehicle_FindByLicensePlateAsync(string licensePlate, string[]? includes = null);


        /// <summary>
        /// First vehicle under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle?> Vehicle_GetFirstAsync(List<OrderCriterion<Shared.Data.Entities.Vehicle>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Last vehicle under the optional ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle?> Vehicle_GetLastAsync(List<OrderCriterion<Shared.Data.Entities.Vehicle>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step forward from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle?> Vehicle_GetNextAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Vehicle>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Step back from currentId with unchanged ordering criteria.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle?> Vehicle_GetPreviousAsync(Guid currentId, List<OrderCriterion<Shared.Data.Entities.Vehicle>>? orderCriteria = null, string[]? includes = null);

        /// <summary>
        /// Returns the saved Vehicle.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle> Vehicle_AddAsync(Shared.Data.Entities.Vehicle vehicle);

        /// <summary>
        /// Returns the updated Vehicle.
        /// </summary>
        public Task<Shared.Data.Entities.Vehicle> Vehicle_UpdateAsync(Shared.Data.Entities.Vehicle vehicle);

        /// <summary>
        /// Takes the whole vehicle and returns a bool outcome.
        /// </summary>
        public Task<bool> Vehicle_DeleteAsync(Shared.Data.Entities.Vehicle vehicle);
        #endregion
        #region Sync

        /// <summary>
        /// Batch save of vehicles that reports only created and updated counts.
        /// </summary>
        public Task<(int createdCount, int updatedCount)> Vehicle_SaveManyAsync(List<Shared.Data.Entities.Vehicle> vehicles);
        #endregion
        #endregion

        #region ReportFile

        #region Actions

        /// <summary>
        /// Report files replace the includes array with a bool includeContent that defaults to
        /// false, so callers that need the file content must pass true.
        /// </summary>
        public Task<List<Shared.Data.Entities.ReportFile>> ReportFile_GetAllAsync(bool includeContent = false);
        /// <summary>
        /// Filters by a string typeId, and includeContent again defaults to false.
        /// </summary>
        public Task<List<Shared.Data.Entities.ReportFile>> ReportFile_GetByTypeIdAsync(string typeId, bool includeContent = false);
        /// <summary>
        /// The changed-since call here also takes includeContent, unlike the changed-since calls of
        /// other groups.
        /// </summary>
        public Task<List<Shared.Data.Entities.ReportFile>> ReportFile_GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false);
        /// <summary>
        /// Report files are keyed by a string id rather than a Guid; the result is nullable.
        /// </summary>
        public Task<Shared.Data.Entities.ReportFile?> ReportFile_FindByIdAsync(string id, bool includeContent = false);

        /// <summary>
        /// Returns the saved ReportFile.
        /// </summary>
        public Task<Shared.Data.Entities.ReportFile> ReportFile_AddAsync(Shared.Data.Entities.ReportFile reportFile);
        /// <summary>
        /// The parameter is named report here but reportFile in the add and delete calls, so
        /// named-argument callers must match each name.
        /// </summary>
        public Task<Shared.Data.Entities.ReportFile> ReportFile_UpdateAsync(Shared.Data.Entities.ReportFile report);
        /// <summary>
        /// Takes the whole report file and returns a bool outcome.
        /// </summary>
        public Task<bool> ReportFile_DeleteAsync(Shared.Data.Entities.ReportFile reportFile);

        #endregion

        #endregion
    }

}
