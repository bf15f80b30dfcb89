// Stand-in for the outside reporting library (not this product's code): a plain printer that writes each print job
// (the report, the printer and every parameter's rows) as a JSON file in a folder, so that a print can be looked at.
using System.Collections;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Reporting.Interfaces;
using Shared.Data.Entities;

namespace Reporting;

public class ReportManager : IReportManager
{
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        WriteIndented = true,
        ReferenceHandler = ReferenceHandler.IgnoreCycles
    };

    private readonly string _printJobsDirectory;

    public ReportManager(string printJobsDirectory)
    {
        _printJobsDirectory = printJobsDirectory;
    }

    public async Task Print(ReportFile reportFile, string printer, IDictionary<string, IEnumerable> parameters)
    {
        var rows = new JsonObject();
        foreach (var parameter in parameters)
        {
            rows[parameter.Key] = new JsonArray(parameter.Value.Cast<object>()
                .Select(row => JsonSerializer.SerializeToNode(row, row.GetType(), _jsonOptions))
                .ToArray());
        }
        var job = new JsonObject
        {
            ["Report"] = reportFile.Path,
            ["Printer"] = printer,
            ["Parameters"] = rows
        };
        Directory.CreateDirectory(_printJobsDirectory);
        var path = Path.Combine(_printJobsDirectory, $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Guid.NewGuid():N}.json");
        await File.WriteAllTextAsync(path, job.ToJsonString(_jsonOptions));
    }
}
