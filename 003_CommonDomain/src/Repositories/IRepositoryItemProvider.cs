/*
 * Disposable provider of a single class-typed Item, selected by the settable ItemId. Separate
 * events signal the item being updated, the item being replaced, or either of the two.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories
{
    public interface IRepositoryItemProvider<out T> : IReadyStatusProviderExtended, IDisposable where T : class
    {
        T Item { get; }
        
        long ItemId { get; set; }

        event System.Action ItemUpdatedOrReplaced;
        event System.Action ItemUpdated;
        event System.Action ItemReplaced;
    }
}
