/*
 * Reads document statuses by forwarding each call to the matching DocumentStatus_ method on the
 * API client's hub, with no local caching and no events. GetUpdatedSinceAsync fetches only the
 * statuses the hub reports as changed after the given time.
 */
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Data.Entities;

namespace Shared.Client.Services
{
    public class DocumentStatusService : IDocumentStatusService
    {
        private readonly IApiClient _apiClient;

        public DocumentStatusService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<DocumentStatus> FindByCodeAsync(string code, string[] includes = null)
        {
            return await _apiClient.Hub.DocumentStatus_FindByCodeAsync(code, includes);
        }

        public async Task<List<DocumentStatus>> GetAllAsync(string[] includes = null)
        {
            return await _apiClient.Hub.DocumentStatus_GetAllAsync(includes);
        }

        public async Task<List<DocumentStatus>> GetUpdatedSinceAsync(DateTime dateTime)
        {
            return await _apiClient.Hub.DocumentStatus_GetUpdatedSinceAsync(dateTime);
        }
    }
}
