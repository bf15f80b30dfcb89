/*
 * One page of items, together with the totals and paging values that describe it.
 */
namespace Shared.Common;

public class PaginatedResult<T>
{
    public List<T> Items { get; set; } = [];
    public int TotalItems { get; set; }
    public int TotalPages { get; set; }
    public int CurrentPage { get; set; }
    public int PageSize { get; set; }
}
