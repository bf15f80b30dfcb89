using Shared.Data.Common;

namespace Shared.Common;

/// <summary>
/// An order criterion that crosses the hub: the property is named instead of selected by an expression.
/// </summary>
public class SerializableOrderCriterion
{
    /// <summary>
    /// Customer_GetPaginated2Async takes these. PropertyName is empty unless set.
    /// </summary>
    public string PropertyName { get; set; } = string.Empty;
    public SortDirection Direction { get; set; }
}
