/*
 * Main-thread dispatcher that posts queued work to the Android application's synchronization
 * context, and runs work inline when the caller is already on that context.
 */
using System.Threading;
using Android.App;
using Core.Binding;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.CoreBinding
{
    public class MvxAndroidMainThreadDispatcher : MvxMainThreadDispatcher
    {
        private readonly SendOrPostCallback _cachedCallbackToAvoidAllocations;

        public MvxAndroidMainThreadDispatcher()
        {
            // Converting the method group once means each Post reuses this delegate instead of
            // allocating a new one.
            _cachedCallbackToAvoidAllocations = ExecuteNext;
        }

        // helper for MvvmCross MvxMainThreadDispatcher
        protected override void PostDelegateToNativeContext()
        {
            Application.SynchronizationContext.Post(_cachedCallbackToAvoidAllocations, null);
        }

        /// <summary>
        /// Adapts the SendOrPostCallback signature to the parameterless ExecuteNext; the post state
        /// is always null.
        /// </summary>
        private void ExecuteNext(object ignored)
        {
            ExecuteNext();
        }

        protected override bool CanExecuteInline()
        {
            return Application.SynchronizationContext == SynchronizationContext.Current;
        }
    }
}
