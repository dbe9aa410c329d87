using System.Collections;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// The flat rows (groups and the children of expanded groups) of an expandable list, as an
    /// expandable recycler view shows them; it reports each change of those rows.
    /// </summary>
    public interface IExpandableCollectionAdapter : IEnumerable, INotifyCollectionChanged
    {
    }
}
