using Shared.Services;

namespace Shared.Client.Wpf.Models;

/// <summary>
/// Where the raw eggs for some zones of the grader come from.
/// </summary>
public class ProductionSupplyModel
{
    public int MobaId { get; set; }
    public string EggProducerCode { get; set; } = string.Empty;
    public InfeedType InfeedType { get; set; }
    /// <summary>
    /// At creation this is the same list instance as the production's Zones.
    /// </summary>
    public List<string> Zones { get; set; } = [];
}
