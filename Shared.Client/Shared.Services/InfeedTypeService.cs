namespace Shared.Services;

/// <summary>
/// How eggs enter the grader.
/// </summary>
public class InfeedType
{
    public int Code { get; init; }
    public string Name { get; init; } = string.Empty;
}

/// <summary>
/// The infeed types a grader knows (fixed by the grader, not kept in the database).
/// </summary>
public class InfeedTypeService
{
    /// <summary>
    /// Builds a new list on each call, so callers may change theirs. The codes 1 to 3 are fixed
    /// here.
    /// </summary>
    public List<InfeedType> GetAll()
    {
        return
        [
            new InfeedType { Code = 1, Name = "Tapete (linha da exploração)" },
            new InfeedType { Code = 2, Name = "Tabuleiros" },
            new InfeedType { Code = 3, Name = "Manual" }
        ];
    }
}
