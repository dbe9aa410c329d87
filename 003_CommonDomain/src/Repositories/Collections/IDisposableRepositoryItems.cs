using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>A repository collection that its owner disposes.</summary>
    public interface IDisposableRepositoryItems<out T> : IRepositoryItems<T>, IDisposable
    {
    }

    /// <summary>The source items without repeats, kept up to date as the source changes.</summary>
    public interface IDistinctRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
    }
}
