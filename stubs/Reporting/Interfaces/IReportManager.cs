// Stand-in for the outside reporting library (not this product's code): its report printing, as this repository calls it.
using System.Collections;
using Shared.Data.Entities;

namespace Reporting.Interfaces;

public interface IReportManager
{
    /// <summary>
    /// Prints <paramref name="reportFile"/> on <paramref name="printer"/>; each parameter is a data source of the report (its rows).
    /// </summary>
    Task Print(ReportFile reportFile, string printer, IDictionary<string, IEnumerable> parameters);
}
