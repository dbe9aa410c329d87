/*
 * Mirrors collection-change notifications onto a plain ViewGroup by rebuilding child views from
 * its adapter. The adapter must already reflect the change, because new views are fetched by their
 * post-change positions. Each view is created with a null convertView, so views are never reused.
 */
using System;
using System.Collections.Specialized;
using Android.Views;
using System.Linq;
using Android.Content;
using AndroidX.DrawerLayout.Widget;
using Android.Widget;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// Remember that if you are using a Virtualized Recycling List.
    /// Then you should use <seealso cref="RecyclerView"/>.
    /// </summary>
    public static class MvxViewGroupExtensions
    {
        public static void UpdateDataSetFromChange<T>(this T viewGroup, 
            object sender, NotifyCollectionChangedEventArgs eventArgs) 
            where T : ViewGroup, IMvxWithChangeAdapter
        {
            switch (eventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Example: NewStartingIndex 2 with 3 new items builds adapter positions 2, 3
                    // and 4 and inserts them at child indexes 2–4, shifting later children right.
                    viewGroup.Add(viewGroup.Adapter, eventArgs.NewStartingIndex, eventArgs.NewItems.Count);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    viewGroup.Remove(eventArgs.OldStartingIndex, eventArgs.OldItems.Count);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // When the counts differ, the positions no longer line up one-to-one, so the
                    // whole group is rebuilt.
                    if (eventArgs.NewItems.Count != eventArgs.OldItems.Count)
                        viewGroup.Refill(viewGroup.Adapter);
                    else
                        viewGroup.Replace(viewGroup.Adapter, eventArgs.NewStartingIndex, eventArgs.NewItems.Count);
                    break;
                case NotifyCollectionChangedAction.Move:
                    //We don't support virtualization with move changes.
                    viewGroup.Refill(viewGroup.Adapter);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    viewGroup.Refill(viewGroup.Adapter);
                    break;

                default:
                    // Only the five known actions are handled; any other value throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Clears every child, then appends one view per adapter position from 0 to Count−1. An
        /// empty adapter leaves the group empty.
        /// </summary>
        private static void Refill(this ViewGroup viewGroup, IAdapter adapter)
        {
            viewGroup.RemoveAllViews();
            var count = adapter.Count;
            for (var i = 0; i < count; i++)
            {
                viewGroup.AddView(adapter.GetView(i, null, viewGroup));
            }
        }

        private static void Add(this ViewGroup viewGroup, IAdapter adapter, int insertionIndex, int count)
        {
            for (var i = 0; i < count; i++)
            {
                viewGroup.AddView(adapter.GetView(insertionIndex + i, null, viewGroup), insertionIndex + i);
            }
        }

        private static void Remove(this ViewGroup viewGroup, int removalIndex, int count)
        {
            viewGroup.RemoveViews(removalIndex, count);
        }

        /// <summary>
        /// Removes count children starting at startIndex, then inserts freshly built views for the
        /// same positions. This assumes the old and new item counts match.
        /// </summary>
        private static void Replace(this ViewGroup viewGroup, IAdapter adapter, int startIndex, int count)
        {
            // Just do a full replace of items.
            viewGroup.RemoveViews(startIndex, count);
            for (var i = 0; i < count; i++)
            {
                viewGroup.AddView(adapter.GetView(startIndex + i, null, viewGroup), startIndex + i);
            }
        }
    }
}
