// Stand-in for the outside reporting library (not this product's code): its report file store, as this repository calls it.
using Shared.Data.Entities;

namespace Reporting.Interfaces;

public interface IReportFileService
{
    /// <summary>
    /// When the newest report file kept here was last changed on the server; null when none is kept.
    /// </summary>
    Task<DateTime?> GetLastUpdatedAt();

    /// <summary>
    /// Keeps the given report files, adding the new ones and replacing the ones already kept.
    /// </summary>
    Task SyncManyAsync(List<ReportFile> reportFiles);

    /// <summary>
    /// The report file whose id (its path, such as palletLabels\labels.frx) is <paramref name="id"/>; null when none.
    /// </summary>
    Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false);
}
