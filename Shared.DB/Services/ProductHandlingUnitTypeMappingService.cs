/*
 * Service for product to handling-unit-type mappings that adds a filtered list read to the shared
 * entity calls. The filter and includes go to the mapping repository unchanged.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class ProductHandlingUnitTypeMappingService : BaseDBEntityService<ProductHandlingUnitTypeMapping>, IProductHandlingUnitTypeMappingService
    {
        private readonly IProductHandlingUnitTypeMappingRepository _productHandlingUnitTypeMappingRepository;

        public ProductHandlingUnitTypeMappingService(
            AppDbContext dbContext,
            IProductHandlingUnitTypeMappingRepository productHandlingUnitTypeMappingRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, productHandlingUnitTypeMappingRepository, entityEventStore)
        {
            _productHandlingUnitTypeMappingRepository = productHandlingUnitTypeMappingRepository;
        }

        /// <summary>
        /// Under C# overload rules, a call on this class's type with no arguments, or with a null
        /// first argument, binds here and not to the base GetAllAsync(includes). A string array as
        /// the first argument does not fit this overload and still reaches the base method.
        /// </summary>
        public async Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null)
        {
            return await _productHandlingUnitTypeMappingRepository.GetAllAsync(filter, includes);
        }
    }
}
