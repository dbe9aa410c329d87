/*
 * Writes a bound integer straight into the progress bar's Progress, which the progress bar keeps
 * within its own configured range.
 */
using Android.Runtime;
using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class ProgressBarValueBinding : MvxAndroidTargetBinding<ProgressBar, int>
    {
        public ProgressBarValueBinding(ProgressBar progressBar)
            : base(progressBar)
        {
        }

        protected override void SetValueImpl(ProgressBar target, int value)
        {
            target.Progress = value;
        }
    }
}
