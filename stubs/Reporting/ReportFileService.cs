// Stand-in for the outside reporting library (not this product's code): report files kept in the local database.
using Microsoft.EntityFrameworkCore;
using Reporting.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Reporting;

public class ReportFileService : IReportFileService
{
    private readonly AppDbContext _dbContext;

    public ReportFileService(AppDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<DateTime?> GetLastUpdatedAt()
    {
        return await _dbContext.ReportFiles.MaxAsync(r => (DateTime?)r.UpdatedAt);
    }

    public async Task SyncManyAsync(List<ReportFile> reportFiles)
    {
        foreach (var reportFile in reportFiles)
        {
            var kept = await _dbContext.ReportFiles.FindAsync(reportFile.Id);
            if (kept == null)
                _dbContext.ReportFiles.Add(reportFile);
            else
                _dbContext.Entry(kept).CurrentValues.SetValues(reportFile);
        }
        await _dbContext.SaveChangesAsync();
    }

    public async Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false)
    {
        var reportFile = await _dbContext.ReportFiles.AsNoTracking().FirstOrDefaultAsync(r => r.Path == id);
        if (reportFile != null && !includeContent)
            reportFile.Content = null;
        return reportFile;
    }
}
