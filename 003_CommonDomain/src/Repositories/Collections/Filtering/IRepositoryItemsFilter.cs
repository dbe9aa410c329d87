/*
 * Decides per item whether it matches, and raises Changed when the filter itself changes.
 */
using System;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public interface IRepositoryItemsFilter<in T>
    {
        bool MatchesTheFilter(T item);

        event Action Changed;
    }
}
