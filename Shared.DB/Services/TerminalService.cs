/*
 * Terminal service that adds a lookup by code to the shared entity calls. The code and includes go
 * to the terminal repository unchanged, and the result is null when no terminal matches.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class TerminalService : BaseDBEntityService<Terminal>, ITerminalService
    {
        private readonly ITerminalRepository _terminalRepository;

        public TerminalService(
            AppDbContext dbContext,
            ITerminalRepository terminalRepository,
            IEntityEventStore entityEventStore)
            : base(dbContext, terminalRepository, entityEventStore)
        {
            _terminalRepository = terminalRepository;
        }

        public async Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null)
        {
            return await _terminalRepository.FindByCodeAsync(code, includes);
        }
    }
}
