/*
 * Presents an original collection as read-only list rows, with a header row placed first and a
 * footer row placed last. A header or footer needs both its template flag and its visibility flag
 * to count as a row. Row positions, Count and change events are all worked out from HeaderCount
 * and OriginalCount at the moment of each call. Events go out only between TryToActivate and
 * DeactivateIfNeeded. Activation subscribes to the original collection and announces a Reset;
 * deactivation unsubscribes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// The rows of a list with an optional header row before the items and footer row after them.
    /// While active it follows the original collection and reports its changes at the row positions
    /// (shifted by the header); showing or hiding the header or footer is reported as well.
    /// </summary>
    public class DecoratedCollectionAdapter : IList, INotifyCollectionChanged
    {
        /// <summary>
        /// Fixed at construction. Without a template, the visibility setters and the Header and
        /// Footer setters never produce a row or an event.
        /// </summary>
        private readonly bool _hasHeaderTemplate;
        private readonly bool _hasFooterTemplate;
        private bool _isHeaderVisible = true;
        private bool _isFooterVisible = true;
        private INotifyPropertyChanged _header;
        private INotifyPropertyChanged _footer;
        /// <summary>
        /// Controls both the subscription to the original collection and whether Raise forwards any
        /// event.
        /// </summary>
        private bool _isActive;

        public DecoratedCollectionAdapter(IEnumerable originalCollection, bool hasHeader, bool hasFooter)
        {
            OriginalCollection = originalCollection ?? throw new ArgumentNullException(nameof(originalCollection));
            _hasHeaderTemplate = hasHeader;
            _hasFooterTemplate = hasFooter;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IEnumerable OriginalCollection { get; }

        public bool HasHeader => _hasHeaderTemplate && _isHeaderVisible;

        public bool HasFooter => _hasFooterTemplate && _isFooterVisible;

        public bool IsHeaderVisible
        {
            get => _isHeaderVisible;
            set
            {
                if (_isHeaderVisible == value)
                {
                    return;
                }

                // The effective HasHeader is compared before and after the change. An event is
                // raised only when the header row actually appears or disappears.
                var before = HasHeader;
                _isHeaderVisible = value;
                ReportDecorationShown(before, HasHeader, 0, _header);
            }
        }

        public bool IsFooterVisible
        {
            get => _isFooterVisible;
            set
            {
                if (_isFooterVisible == value)
                {
                    return;
                }

                var before = HasFooter;
                _isFooterVisible = value;
                // The same index holds the footer when it is shown and is where it was when it is
                // hidden. For example, with a header and 3 items it is 4.
                ReportDecorationShown(before, HasFooter, HeaderCount + OriginalCount, _footer);
            }
        }

        public INotifyPropertyChanged Header
        {
            get => _header;
            set
            {
                var old = _header;
                _header = value;
                // A Replace at row 0 is raised only while the header row is showing and the object
                // is a different reference. Setting it while hidden only stores it.
                if (HasHeader && !ReferenceEquals(old, value))
                {
                    Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old, 0));
                }
            }
        }

        public INotifyPropertyChanged Footer
        {
            get => _footer;
            set
            {
                var old = _footer;
                _footer = value;
                if (HasFooter && !ReferenceEquals(old, value))
                {
                    // Count - 1 is the footer's row because HasFooter has just been checked.
                    Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old, Count - 1));
                }
            }
        }

        /// <summary>
        /// For example, a header, 3 items and a footer give 5 rows. With the header hidden the same
        /// data gives 4.
        /// </summary>
        public int Count => HeaderCount + OriginalCount + (HasFooter ? 1 : 0);

        private int HeaderCount => HasHeader ? 1 : 0;

        private int OriginalCount
        {
            get
            {
                // ICollection gives the count directly. Any other sequence is walked in full on
                // every call, and Count, the indexer and the footer position all use this count.
                if (OriginalCollection is ICollection collection)
                {
                    return collection.Count;
                }

                var count = 0;
                foreach (var _ in OriginalCollection)
                {
                    count++;
                }

                return count;
            }
        }

        public object this[int index]
        {
            get
            {
                // Rows run from 0 to Count - 1. Anything outside that range is rejected before the
                // header, footer or items are looked at.
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index), index, "Row is outside the list");
                }

                if (HasHeader && index == 0)
                {
                    return _header;
                }

                // This index equals OriginalCount only when the footer is showing, because of the
                // Count check above. For example, with a header, 3 items and a footer, index 4
                // gives item index 3, which is the footer.
                var itemIndex = index - HeaderCount;
                if (itemIndex == OriginalCount)
                {
                    return _footer;
                }

                // An IList is indexed directly. Other sequences are enumerated until the item
                // index is reached.
                if (OriginalCollection is IList list)
                {
                    return list[itemIndex];
                }

                foreach (var item in OriginalCollection)
                {
                    if (itemIndex-- == 0)
                    {
                        return item;
                    }
                }

                throw new ArgumentOutOfRangeException(nameof(index));
            }
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Starts following the original collection (once); the rows are reported reset, as changes
        /// made while inactive were not followed.
        /// </summary>
        public void TryToActivate()
        {
            // Repeated calls do nothing until DeactivateIfNeeded is called, so the handler is
            // never added twice.
            if (_isActive)
            {
                return;
            }

            _isActive = true;
            if (OriginalCollection is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += OnOriginalCollectionChanged;
            }

            // The Reset is raised after _isActive is set, because Raise drops events while
            // inactive. This tells listeners to re-read all rows, since changes made while
            // inactive were not reported.
            Raise(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void DeactivateIfNeeded()
        {
            if (!_isActive)
            {
                return;
            }

            // After this, changes to the original collection, the visibility flags or the header
            // and footer objects raise nothing until the adapter is activated again.
            _isActive = false;
            if (OriginalCollection is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= OnOriginalCollectionChanged;
            }
        }

        public int IndexOf(object value)
        {
            // Compares every row through the indexer with Equals. For an original that is not an
            // IList, each row lookup enumerates the original again.
            for (var i = 0; i < Count; i++)
            {
                if (Equals(this[i], value))
                {
                    return i;
                }
            }

            return -1;
        }

        public bool Contains(object value) => IndexOf(value) >= 0;

        public IEnumerator GetEnumerator()
        {
            // Copies the rows into a list at call time, so enumeration is not affected by later
            // changes to the original collection.
            var rows = new List<object>(Count);
            if (HasHeader)
            {
                rows.Add(_header);
            }

            foreach (var item in OriginalCollection)
            {
                rows.Add(item);
            }

            if (HasFooter)
            {
                rows.Add(_footer);
            }

            return rows.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            foreach (var row in this)
            {
                array.SetValue(row, index++);
            }
        }

        /// <summary>
        /// Reports the adapter as read-only; every mutating member below throws
        /// NotSupportedException.
        /// </summary>
        public bool IsReadOnly => true;

        /// <summary>
        /// Not fixed size, because the row count follows the original collection and the header and
        /// footer visibility.
        /// </summary>
        public bool IsFixedSize => false;

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        public int Add(object value) => throw new NotSupportedException();

        public void Clear() => throw new NotSupportedException();

        public void Insert(int index, object value) => throw new NotSupportedException();

        public void Remove(object value) => throw new NotSupportedException();

        public void RemoveAt(int index) => throw new NotSupportedException();

        private void OnOriginalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Original indexes are shifted by one row when the header is showing. For example, an
            // item added at original index 2 is reported at row 3.
            var offset = HeaderCount;
            NotifyCollectionChangedEventArgs shifted;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    shifted = new NotifyCollectionChangedEventArgs(e.Action, e.NewItems, e.NewStartingIndex + offset);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    shifted = new NotifyCollectionChangedEventArgs(e.Action, e.OldItems, e.OldStartingIndex + offset);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    shifted = new NotifyCollectionChangedEventArgs(e.Action, e.NewItems, e.OldItems, e.NewStartingIndex + offset);
                    break;
                case NotifyCollectionChangedAction.Move:
                    // The Move constructor takes the new index before the old one, and both are
                    // shifted by the same offset.
                    shifted = new NotifyCollectionChangedEventArgs(e.Action, e.NewItems, e.NewStartingIndex + offset, e.OldStartingIndex + offset);
                    break;
                default:
                    // Reset, and any other action, is passed on as a plain Reset with no items.
                    shifted = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                    break;
            }

            Raise(shifted);
        }

        /// <summary>
        /// Called with the header or footer object and its row. It raises Add when the row has just
        /// appeared, Remove when it has just disappeared, and nothing when there is no change.
        /// </summary>
        private void ReportDecorationShown(bool before, bool after, int position, INotifyPropertyChanged item)
        {
            if (before == after)
            {
                return;
            }

            Raise(after
                ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, position)
                : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, position));
        }

        private void Raise(NotifyCollectionChangedEventArgs e)
        {
            // Events are dropped while inactive, which is why TryToActivate sends a Reset.
            if (_isActive)
            {
                CollectionChanged?.Invoke(this, e);
            }
        }
    }
}
