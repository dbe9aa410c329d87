using System.Collections.Generic;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A list of view models that is changed on the UI thread only, so the views bound to it
    /// follow each change as it happens.
    /// </summary>
    public interface IUIThreadCollection<T> : IReadOnlyList<T>, ICollection<T>, INotifyCollectionChanged
    {
        new int Count { get; }
    }
}
