/*
 * Document repository that layers filters by type, series, date, partner and location over the
 * base repository. Nearly every method starts from OfTypeAndSeries, which narrows Query(includes)
 * by whichever of type and series are supplied. Each method then aggregates (max number, last
 * date, count), pages through PageAsync with an optional search, or orders through ApplyOrder
 * before materializing. The navigation methods (first, last, next, previous) share the same
 * filtered base, so they only walk documents of one type and series.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentRepository : DBBaseEntityRepository<Document>, IDocumentRepository
    {
        protected sealed override Expression<Func<Document, object>>[] SearchFields { get; init; }

        public DBDocumentRepository(AppDbContext dbContext)
            : base(dbContext)
        {
            SearchFields = [c => c.Barcode, c => c.SupplierName, c => c.CustomerName, c => c.OriginLocationName, c => c.DestinationLocationName];
            // Number breaks ties between documents with the same Date, so documents sharing a date
            // still get a fixed relative order.
            DefaultOrder = [new OrderCriterion<Document>(c => c.Date, SortDirection.Ascending), new OrderCriterion<Document>(c => c.Number, SortDirection.Ascending)];
        }

        /// <summary>
        /// Documents of the type and series (each filter only when given)
        /// </summary>
        private IQueryable<Document> OfTypeAndSeries(Guid? documentTypeId, Guid? seriesId, string[]? includes = null)
        {
            // The filters combine as AND: a type and a series together yield only documents that
            // match both. Passing null for both leaves the query unnarrowed.
            var query = Query(includes);
            if (documentTypeId.HasValue)
                query = query.Where(d => d.DocumentTypeId == documentTypeId);
            if (seriesId.HasValue)
                query = query.Where(d => d.SeriesId == seriesId);
            return query;
        }

        public async Task<int> GetMaxNumberAsync(Guid documentTypeId, Guid seriesId)
        {
            // The int? cast makes MaxAsync return null on an empty set instead of throwing, and ??
            // 0 turns that into 0. If the type and series hold numbers 3 and 7, the result is 7;
            // if they hold none, it is 0.
            return await OfTypeAndSeries(documentTypeId, seriesId).MaxAsync(d => (int?)d.Number) ?? 0;
        }

        public async Task<int> GetCountOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, string? search = null)
        {
            // Applies ApplySearch over the narrowed set. Includes are not passed, since only a
            // count is produced.
            return await ApplySearch(OfTypeAndSeries(documentTypeId, seriesId), search).CountAsync();
        }

        public async Task<List<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Includes go into OfTypeAndSeries so the page rows carry the requested navigations;
            // paging and search are left to PageAsync.
            return await PageAsync(OfTypeAndSeries(documentTypeId, seriesId, includes), pageNumber, pageSize, search);
        }

        public async Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId)
        {
            // The nullable cast gives null rather than an exception when no document matches the
            // filters.
            return await OfTypeAndSeries(documentTypeId, seriesId).MaxAsync(d => (DateTime?)d.Date);
        }

        public async Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null)
        {
            // Passing null as the type spans every document type. With seriesId also null, this is
            // the latest UpdatedAt across all documents.
            return await OfTypeAndSeries(null, seriesId).MaxAsync(d => (DateTime?)d.UpdatedAt);
        }

        public async Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null)
        {
            // Matches the barcode exactly and returns null when nothing matches. No ordering is
            // applied, so duplicate barcodes return an unspecified one.
            return await Query(includes).FirstOrDefaultAsync(d => d.Barcode == barcode);
        }

        public async Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
        {
            // Finds a document whose RelatedDocumentId points at id, that is, one that refers back
            // to the given document. If several do, only one comes back.
            return await Query(includes).FirstOrDefaultAsync(d => d.RelatedDocumentId == id);
        }

        public async Task<List<Document>> GetAllOfType(Guid documentTypeId, string[]? includes = null)
        {
            // Series is passed as null, so documents of this type from every series are returned,
            // ordered through ApplyOrder with null criteria.
            return await ApplyOrder(OfTypeAndSeries(documentTypeId, null, includes), null).ToListAsync();
        }

        public async Task<List<Document>> GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null)
        {
            // Comparing .Date on both sides matches on calendar day only: a document stamped at
            // 14:30 matches a date argument with any time on that same day.
            return await ApplyOrder(OfTypeAndSeries(documentTypeId, null, includes).Where(d => d.Date.Date == date.Date), null).ToListAsync();
        }

        public async Task<List<Document>> GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null)
        {
            // Uses the same-day match as GetAllOfTypeAndDate, further limited to one destination
            // location; both conditions must hold.
            return await ApplyOrder(OfTypeAndSeries(documentTypeId, null, includes)
                .Where(d => d.Date.Date == date.Date && d.DestinationLocationId == locationId), null).ToListAsync();
        }

        public async Task<List<Document>> GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null)
        {
            // seriesId and supplierId are each optional; null for either leaves that dimension
            // unfiltered.
            var query = OfTypeAndSeries(documentTypeId, seriesId, includes);
            if (supplierId.HasValue)
                query = query.Where(d => d.SupplierId == supplierId);
            return await ApplyOrder(query, null).ToListAsync();
        }

        public async Task<List<Document>> GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null)
        {
            // Mirrors the supplier variant with CustomerId; a null customerId returns documents of
            // the type for every customer.
            var query = OfTypeAndSeries(documentTypeId, seriesId, includes);
            if (customerId.HasValue)
                query = query.Where(d => d.CustomerId == customerId);
            return await ApplyOrder(query, null).ToListAsync();
        }

        public async Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            // orderCriteria is forwarded as given, possibly null. The first row of that ordering
            // is returned, or null when the type and series hold no documents.
            return await ApplyOrder(OfTypeAndSeries(documentTypeId, seriesId, includes), orderCriteria).FirstOrDefaultAsync();
        }

        public async Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            // reverse: true flips the ordering, so the first row read is the last one under the
            // same criteria GetFirstAsync would use.
            return await ApplyOrder(OfTypeAndSeries(documentTypeId, seriesId, includes), orderCriteria, reverse: true).FirstOrDefaultAsync();
        }

        public async Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            // Includes are not applied to the filtering query here; they are forwarded to
            // GetNeighbourAsync together with currentId and a step of 1.
            return await GetNeighbourAsync(OfTypeAndSeries(documentTypeId, seriesId), currentId, 1, orderCriteria, includes);
        }

        public async Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            // A step of -1 asks for the neighbour on the other side of currentId, within the same
            // type, series and ordering.
            return await GetNeighbourAsync(OfTypeAndSeries(documentTypeId, seriesId), currentId, -1, orderCriteria, includes);
        }
    }
}
