namespace Shared.Client.Wpf.Models;

/// <summary>
/// A product mapping row of the egg grader window (the window's commands take it; it carries no data yet).
/// </summary>
public class EggGraderProductMappingModel
{
}
