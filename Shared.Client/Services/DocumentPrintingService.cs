/*
 * Sends a document to a printer through a report, loading the document with its lines, allocations
 * and related records, plus the company record. Both public methods first load the document
 * through FindDocument and then fetch the report file by id. If either lookup returns null they
 * throw, so nothing is printed for a missing document or report. The report manager is resolved
 * from the service locator on each call and receives named data sets built from the company and
 * the document. PrintDocument can also add QR code parts built from the document and its related
 * documents, while PrintLabels sends only the company and the document.
 */
using System.Collections;
using Shared.Data.Entities;
using Reporting.Interfaces;
using Shared.Client.Models;
using Shared.DI.Infrastructure;
using Shared.Interfaces;
using Shared.QR;

namespace Shared.Client.Services
{
    /// <summary>
    /// Service for printing documents and labels
    /// </summary>
    public class DocumentPrintingService
    {
        private readonly ICompanyService _companyService;
        private readonly IDocumentService _documentService;
        private readonly IReportFileService _reportFileService;

        public DocumentPrintingService(ICompanyService companyService, IDocumentService documentService, IReportFileService reportFileService)
        {
            _companyService = companyService;
            _documentService = documentService;
            _reportFileService = reportFileService;
        }

        /// <summary>
        /// Loads the document with the navigation paths the reports read. Each nested path is a
        /// dot-joined chain, so the string.Join and interpolated forms both yield values such as
        /// "DocumentLines.Product" and "DocumentLines.DocumentLineAllocations.Lot". Returns null
        /// when the document service finds nothing.
        /// </summary>
        private async Task<Document?> FindDocument(Guid documentId)
        {
            var includes = new[] { 
                nameof(Document.DocumentType),
                nameof(Document.OriginLocation), 
                nameof(Document.DestinationLocation), 
                nameof(Document.Driver), 
                nameof(Document.Vehicle), 
                nameof(Document.DocumentLines), string.Join('.', new[] { nameof(Document.DocumentLines), nameof(DocumentLine.Product) }),
                string.Join('.', new[] { nameof(Document.DocumentLines), nameof(DocumentLine.UOM)  }),
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.DestinationHandlingUnit)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Product)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Lot)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.UOM)}"
            };
            return await _documentService.FindByIdAsync(documentId, includes);
        }

        /// <summary>
        /// Prints a document using the specified report
        /// </summary>
        public async Task PrintDocument(Guid documentId, string printer, string reportId, bool printQR = false)
        {
            var document = await FindDocument(documentId);
            // Validate document
            if (document == null)
            {
                throw new Exception("Documento não encontrado");
            }
            // Get report file
            var reportFile = await _reportFileService.FindByIdAsync(reportId, true);
            // A null report file aborts with an exception that names the requested report id,
            // before the company is fetched or anything is sent to the printer.
            if (reportFile == null)
            {
                throw new Exception($"Relatório {reportId} não encontrado");
            }
            // The report manager is resolved at call time rather than injected through the
            // constructor.
            var service = ServiceLocator.GetRequiredService<IReportManager>();
            var company = await _companyService.GetAsync();
            // Starts empty so the QRCodes entry is always present in the parameters. When printQR
            // is false the report receives an empty set of parts rather than a missing key.
            QRCodePart[] parts = Array.Empty<QRCodePart>();
            if (printQR)
            {
                var qrService = new DocumentQRService();
                // Fetches a list of documents for this id, each with its lines, and serializes the
                // whole list. GetParts then splits the serialized result into the QR code parts
                // that are passed to the report.
                var documents = await _documentService.GetDocumentWithRelatedList(documentId, new[] { nameof(Document.DocumentLines) });
                var serializedDocuments = qrService.SerializeDocuments(documents);
                parts = serializedDocuments.GetParts().ToArray();
            }
            // Each entry maps a name to a sequence, so the single company and the single document,
            // wrapped in a DocumentModel, are each placed in a one-item list.
            var parameters = new Dictionary<string, IEnumerable>
            {
                { "Company", new List<Company> { company } },
                { "Document", new List<DocumentModel> { new DocumentModel(document) } },
                { "QRCodes", parts },
            };

            await service.Print(reportFile, printer, parameters);
        }

        public async Task PrintLabels(Guid documentId, string printer, string reportId)
        {
            var document = await FindDocument(documentId);
            // Validate document
            if (document == null)
            {
                throw new Exception("Documento não encontrado");
            }
            // Get report file
            var reportFile = await _reportFileService.FindByIdAsync(reportId, true);
            if (reportFile == null)
            {
                throw new Exception($"Relatório {reportId} não encontrado");
            }            
            var service = ServiceLocator.GetRequiredService<IReportManager>();
            var company = await _companyService.GetAsync();
            // Built as in PrintDocument but without a QRCodes entry, so a label report gets only
            // the company and the document.
            var parameters = new Dictionary<string, IEnumerable>
            {
                { "Company", new List<Company> { company } },
                { "Document", new List<DocumentModel> { new DocumentModel(document) } },
            };

            await service.Print(reportFile, printer, parameters);
        }
    }
}
