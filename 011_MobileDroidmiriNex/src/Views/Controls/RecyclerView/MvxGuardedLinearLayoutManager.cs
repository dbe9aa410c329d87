/*
 * A linear layout manager whose layout pass catches IndexOutOfBoundsException from the base
 * implementation, logs the message at info level and does not rethrow it. That failure therefore
 * ends the pass instead of reaching RecyclerView. DecoratedRecyclerViewBase installs this manager
 * when no layout manager is set.
 */
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Java.Lang;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public class MvxGuardedLinearLayoutManager : LinearLayoutManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MvxGuardedLinearLayoutManager));
        
        public MvxGuardedLinearLayoutManager(Context context)
            : base(context)
        {
        }

        public override void OnLayoutChildren(AndroidX.RecyclerView.Widget.RecyclerView.Recycler recycler, AndroidX.RecyclerView.Widget.RecyclerView.State state)
        {
            try
            {
                base.OnLayoutChildren(recycler, state);
            }
            catch (IndexOutOfBoundsException ex)
            {
                _logger.Info("Workaround of issue - https://code.google.com/p/android/issues/detail?id=77846#c1 - IndexOutOfBoundsException " + ex.Message);
            }
        }
    }
}
