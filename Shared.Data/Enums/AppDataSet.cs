namespace Shared.Data.Enums;

/// <summary>
/// Data set seeded beside the reference seeds when the database is created.
/// </summary>
public enum AppDataSet
{
    /// <summary>
    /// No extra data set, so only the reference seeds are applied.
    /// </summary>
    None,
    Company,
    Test,
    Draralix
}
