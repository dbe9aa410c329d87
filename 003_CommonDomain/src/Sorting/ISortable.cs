/*
 * Sorting keys: a decimal SortingNumber and a string SortingName.
 */
using Common.Domain.Instrumentation;

namespace Common.Domain.Sorting
{
    public interface ISortable
    {
        decimal SortingNumber { get; }
        string SortingName { get; }
    }
}
