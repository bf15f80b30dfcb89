/*
 * Sort direction and a single order key, used in lists that give default and requested orderings
 * for repository reads.
 */
using System.Linq.Expressions;

namespace Shared.Data.Common;

public enum SortDirection
{
    Ascending,
    Descending
}

public class OrderCriterion<T>
{
    public Expression<Func<T, object>> KeySelector { get; }
    public SortDirection Direction { get; }

    public OrderCriterion(Expression<Func<T, object>> keySelector, SortDirection direction = SortDirection.Ascending)
    {
        KeySelector = keySelector;
        Direction = direction;
    }
}
