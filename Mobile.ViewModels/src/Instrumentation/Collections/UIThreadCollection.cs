/*
 * An ObservableCollection that checks it is running on the UI thread before every insert, replace,
 * move, remove and clear. Add, Insert, the indexer setter, Move, Remove, RemoveAt and Clear of
 * ObservableCollection all pass through these overrides, so each mutation is checked before the
 * list changes and before CollectionChanged is raised.
 */
using System.Collections.ObjectModel;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public class UIThreadCollection<T> : ObservableCollection<T>, IUIThreadCollection<T>
    {
        protected override void InsertItem(int index, T item)
        {
            // Checked before the base call, so the check runs before the item is inserted and
            // before listeners are notified.
            ThreadAssert.AlwaysThreadIs(ThreadKind.UI);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind.UI);
            base.SetItem(index, item);
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind.UI);
            base.MoveItem(oldIndex, newIndex);
        }

        protected override void RemoveItem(int index)
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind.UI);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            ThreadAssert.AlwaysThreadIs(ThreadKind.UI);
            base.ClearItems();
        }
    }
}
