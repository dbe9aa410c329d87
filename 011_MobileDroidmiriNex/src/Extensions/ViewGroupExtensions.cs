/*
 * Walks Android view hierarchies. It offers a lazy depth-first search for views of a given type, a
 * null-skipping enumeration of direct children, and a breadth-first hit test. The hit test uses
 * the direct-child enumeration to fill its queue and returns the leaf views whose on-screen
 * rectangle contains a point.
 */
namespace Mobile.Droid.miriNex.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    using Android.Views;
    using Mobile.Droid.miriNex.Views.Extensions;

    public static class ViewGroupExtensions
    {
        /// <summary>
        /// Depth-first search for all subviews of a specified type.
        /// </summary>
        public static IEnumerable<TSubview> FindDepthRecursiveAllSubviewsOfType<TSubview>(this ViewGroup viewGroup) where TSubview : class
        {
            // Results are produced lazily. A ViewGroup that matches the type is yielded and its
            // children are still searched.
            for (int i = 0; i < viewGroup.ChildCount; i++)
            {
                var view = viewGroup.GetChildAt(i);
                if (view is TSubview subview)
                {
                    yield return subview;
                }

                if (view is ViewGroup childViewGroup)
                {
                    foreach (var childSubview in FindDepthRecursiveAllSubviewsOfType<TSubview>(childViewGroup))
                    {
                        yield return childSubview;
                    }
                }
            }
        }

        public static IEnumerable<View> EnumerateDirectChildren(this ViewGroup viewGroup)
        {
            for (int i = 0; i < viewGroup.ChildCount; i++)
            {
                var childView = viewGroup.GetChildAt(i);
                // Null children are skipped, so callers never receive null.
                if (childView != null)
                {
                    yield return childView;
                }
            }
        }
        

        /// <summary>
        /// Returns the visible leaf views whose screen rectangle contains (x, y), in breadth-first
        /// order. x and y are screen coordinates, because each view's rectangle is measured on
        /// screen.
        /// </summary>
        public static IReadOnlyCollection<View> FindChildViewsAtPosition(this ViewGroup viewGroup, int x, int y)
        {
            // This two-element buffer is reused for every view's screen position to avoid an
            // allocation per view.
            var result = new int[2];

            var views = new List<View>();
            var viewQueue = new Queue<View>(viewGroup.EnumerateDirectChildren());
            
            while (viewQueue.TryDequeue(out View? view))
            {
                if (view.Visibility != ViewStates.Visible)
                {
                    continue;
                }
                
                // IsShown also fails when an ancestor is hidden, which the Visibility check alone
                // does not catch.
                if (!view.IsShown)
                {
                    continue;
                }

                // A group that misses the point is not expanded, so its whole subtree is skipped.
                if (!view.GetViewRectangleOnScreen(result).Contains(x, y))
                {
                    continue;
                }
                
                // Groups that contain the point are not returned themselves; only their children
                // are queued for testing.
                if (view is ViewGroup childViewGroup)
                {
                    EnqueueDirectChildren(viewQueue, childViewGroup);
                }
                else
                {
                    views.Add(view);
                }
            }

            return views;
        }

        private static void EnqueueDirectChildren(Queue<View> queue, ViewGroup viewGroup)
        {
            foreach (var childView in viewGroup.EnumerateDirectChildren())
            {
                queue.Enqueue(childView);
            }
        }
    }
}
