/*
 * Keeps a flat, UI-thread list of the rows a tree view shows. Top groups come first, and each
 * expanded group is followed directly by its visible descendants. Every group found under the
 * roots is subscribed, collapsed ones included, so expanding one later inserts its children right
 * after it. Collapsing one removes exactly as many rows as it had visible.
 */
using System.ComponentModel;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>
    /// The visible rows of a tree of groups: each top group, and under an expanded group its children (groups
    /// nest); expanding or collapsing a group inserts or removes its rows in place.
    /// </summary>
    public class ExpandableTreeItems : UIThreadCollection<object>, IExpandableCollectionAdapter
    {
        public void SetRoots(System.Collections.Generic.IEnumerable<object> roots)
        {
            // Groups from earlier roots stay subscribed after Clear. Their later changes find no
            // index and are ignored.
            Clear();
            foreach (var root in roots)
            {
                Subscribe(root);
                Insert(Count, root);
            }
        }

        private void Subscribe(object item)
        {
            if (item is not IExpandableGroup<object> group)
                return;
            // Removing before adding keeps a group that is subscribed twice, for example through
            // repeated SetRoots, from handling each change twice.
            group.PropertyChanged -= OnGroupPropertyChanged;
            group.PropertyChanged += OnGroupPropertyChanged;
            foreach (var child in group.Children)
                Subscribe(child);
        }

        /// <summary>
        /// Returns the index just past the last row inserted. For example, an expanded group with
        /// two leaf children inserted at 0 fills rows 0 to 2 and returns 3.
        /// </summary>
        private int Insert(int index, object item)
        {
            InsertItem(index++, item);
            if (item is IExpandableGroup<object> { IsExpanded: true } group)
                foreach (var child in group.Children)
                    index = Insert(index, child);
            return index;
        }

        /// <summary>
        /// Counts the rows below a group: each child plus the visible rows of expanded nested
        /// groups. For example, a leaf and an expanded group with two leaves gives 1 + 1 + 2 = 4.
        /// </summary>
        private int VisibleCount(IExpandableGroup<object> group)
        {
            var count = 0;
            foreach (var child in group.Children)
                count += 1 + (child is IExpandableGroup<object> { IsExpanded: true } inner ? VisibleCount(inner) : 0);
            return count;
        }

        private void OnGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IExpandableGroup<object>.IsExpanded))
                return;
            var group = (IExpandableGroup<object>)sender;
            var index = IndexOf(group);
            if (index < 0)
                return;
            if (group.IsExpanded)
            {
                var at = index + 1;
                foreach (var child in group.Children)
                    at = Insert(at, child);
            }
            else
            {
                // Counted from the children's current states, so it matches what was inserted only
                // if nested groups have not changed since.
                var count = VisibleCount(group);
                for (var i = 0; i < count; i++)
                    RemoveAt(index + 1);
            }
        }
    }
}
