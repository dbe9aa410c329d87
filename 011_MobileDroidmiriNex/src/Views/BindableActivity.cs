/*
 * Base activity that owns a binding context and fills its DataContext with a resolved TViewModel
 * once the app's services have been initialized. OnCreate waits for initialization; the ready
 * callback resolves the view model and assigns it through the UI thread dispatcher. Both steps
 * take the same cancellation token, which OnDestroy cancels before the binding context is
 * disposed.
 */
using System;
using System.Threading;
using Android.OS;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.CoreExtensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Infrastructure;
using Mobile.Infrastructure.Bootstrapper;

namespace Mobile.Droid.miriNex.Views
{
    public class BindableActivity<TViewModel> : RtlLanguageDirectionSupportActivity, Core.Binding.BindingContext.IMvxBindingContextOwner, IMvxLayoutInflaterHolder
        where TViewModel : class
    {
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// The JNI constructor builds its context with MvxConfiguration.BindingContext and
        /// registers with MemoryMonitorService; the parameterless one uses MvxAndroidBindingContext
        /// and does not register.
        /// </summary>
        protected BindableActivity(IntPtr ptr, Android.Runtime.JniHandleOwnership ownership) : base(ptr, ownership)
        {
            BindingContext = new MvxConfiguration.BindingContext(this, this);
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            MemoryMonitorService.Add(this);
        }

        protected BindableActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, null);
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        /// <summary>
        /// Returns null until the dispatched assignment runs; a DataContext of another type throws
        /// on the cast.
        /// </summary>
        protected TViewModel ViewModel
        {
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The callback runs on the main thread once services are ready, or is skipped if the
            // token is cancelled first.
            ServicesInitializedStatus.Instance.ExecuteInMainThreadWhenInitialized(MainThreadOnServicesReady, _cancellationToken);
        }

        private void MainThreadOnServicesReady()
        {
            var mainThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            var viewModel = Resolver.Instance.Resolve<TViewModel>();
            // The assignment is queued rather than done inline, and it is dropped if the activity
            // is destroyed before it runs.
            mainThreadDispatcher.ExecuteAsync(() => { ViewModel = viewModel; }, Core.Framework.Extension.Threading.DispatcherPriority.Default, _cancellationToken);
        }

        protected override void OnDestroy()
        {
            // Cancelling first stops a pending ready callback or queued assignment from touching
            // the binding context after it is disposed.
            _cancellationTokenSource.CancelAndDispose();
            MemoryMonitorService.Remove();
            BindingContext.Dispose();
            base.OnDestroy();
        }
    }
}
