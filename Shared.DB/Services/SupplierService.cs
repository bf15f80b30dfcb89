/*
 * Supplier service that adds a lookup by code to the shared entity calls. The code and includes go
 * to the supplier repository unchanged, and the result is null when no supplier matches.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class SupplierService : BaseDBEntityService<Supplier>, ISupplierService
    {
        private readonly ISupplierRepository _supplierRepository;

        public SupplierService(
            AppDbContext dbContext,
            ISupplierRepository supplierRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, supplierRepository, entityEventStore)
        {
            _supplierRepository = supplierRepository;
        }

        public async Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null)
        {
            return await _supplierRepository.FindByCodeAsync(code, includes);
        }
    }
}
