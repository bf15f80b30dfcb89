/*
 * Reads document types from the API client's hub, either all of them with optional navigation
 * includes or only those updated since a given time.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class DocumentTypeService : IDocumentTypeService
    {
        private readonly IApiClient _apiClient;

        public DocumentTypeService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<DocumentType>> GetAllAsync(string[] includes = null)
        {
            return await _apiClient.Hub.DocumentType_GetAllAsync(includes);
        }

        public async Task<List<DocumentType>> GetUpdatedSinceAsync(DateTime dateTime)
        {
            return await _apiClient.Hub.DocumentType_GetUpdatedSinceAsync(dateTime);
        }
    }
}
