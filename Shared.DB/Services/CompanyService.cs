/*
 * Company service that adds one lookup to the shared entity calls and keeps the company repository
 * typed so it can reach it.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class CompanyService : BaseDBEntityService<Company>, ICompanyService
    {
        private readonly ICompanyRepository _companyRepository;

        public CompanyService(
            AppDbContext dbContext,
            ICompanyRepository companyRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, companyRepository, entityEventStore)
        {
            _companyRepository = companyRepository;
        }

        /// <summary>
        /// The company whose data the terminal holds
        /// </summary>
        public async Task<Company> GetAsync()
        {
            // Asks for the first company with no order criteria and no includes, so the row
            // returned follows the repository's own choice of first row.
            return await _companyRepository.GetFirstAsync();
        }
    }
}
