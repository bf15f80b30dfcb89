namespace Shared.Client.Wpf.Models;

/// <summary>
/// An egg production system and the text the grader uses for it.
/// </summary>
public class EggGraderProductionSystemMappingModel
{
    /// <summary>
    /// EggGraderStringId is the grader's own text for this system; it defaults to empty.
    /// </summary>
    public Guid EggProductionSystemId { get; set; }
    public string EggProductionSystemName { get; set; } = string.Empty;
    public string EggGraderStringId { get; set; } = string.Empty;
}
