/*
 * Hosts a layout inside an Android fragment, binds it to a view model and localizes its text, and
 * can delay inflating the layout. OnCreateView returns a FrameLayout that holds either the real
 * layout, when InflatePriority is Immediately, or a ViewStub. OnViewStateRestored then sets up an
 * inflated layout straight away, or passes TryInflateViewStub to an IViewActionScheduler with the
 * priority and a cancellation token. Once a layout exists, BindAndLocalize creates the bindings,
 * calls Localize and subscribes to culture changes, which re-run Localize and refresh the
 * bindings. DestroyView, reached from OnDestroyView or OnFragmentRemove, tears down each view
 * lifetime once and cancels any pending inflate.
 */
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseFragment<TViewModel> : Fragment,
        IInflatePriorityProvider,
        IMvxLayoutInflaterHolder,
        IFragmentWithDataContext,
        IBindable<TViewModel>,
        IMvxBindingContextOwner,
        IFragmentRemoveListener,
        ICurrentCultureChangedUIThreadListener
        where TViewModel : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Key for the saved inflate priority; the full type name gives each subclass its own key.
        /// </summary>
        private readonly string _bundleKey;

        protected readonly ILogger Logger;

        /// <summary>
        /// Created by BindAndLocalize each time a layout is set up and disposed in DestroyView; it
        /// is null before the first bind.
        /// </summary>
        private IBindingBehavior _bindingBehavior;

        /// <summary>
        /// A new one is made in each OnCreateView; its public token goes to the scheduler, so
        /// DestroyView cancelling it stops a deferred TryInflateViewStub.
        /// </summary>
        private PrivateCancellationToken _inflateCancellationTokenSource;

        /// <summary>
        /// Set by OnFragmentRemove and never reset, so later restore or inflate calls do nothing.
        /// </summary>
        private bool _isFragmentRemoved;

        private View _rootView;

        private ViewStub _viewStub;

        /// <summary>
        /// Lets DestroyView run once per view even though both OnFragmentRemove and OnDestroyView
        /// call it; OnCreateView resets it.
        /// </summary>
        protected bool IsViewDestroyed;

        protected BaseFragment()
        {
            _bundleKey = GetType().FullName;
            MemoryMonitorService.Add(this);

            Logger = LoggerFactory.GetClassLogger(GetType().Name);
            Logger.Info(PerformanceLogMark.ViewStartedCreation + " " + GetType().Name);

            // Created here so DataContext can be assigned before any view exists.
            BindingContext = new BindingContext(this);
        }

        protected virtual int LayoutId { get; } = 2131427636;

        /// <summary>
        /// A scheduled inflate can arrive after teardown, so TryInflateViewStub checks this first.
        /// </summary>
        private bool IsViewDisposedOrRemoving => View is null || IsRemoving;

        /// <summary>
        /// Set by CreateView for immediate inflation or by TryInflateViewStub, and cleared by
        /// DestroyView.
        /// </summary>
        protected bool IsLayoutInflated { get; private set; }

        /// <summary>
        /// Both accessors require the UI thread; the getter casts, so a non-TViewModel object set
        /// on BindingContext fails here.
        /// </summary>
        public TViewModel DataContext
        {
            get
            {
                ThreadAssert.IsUI();
                return (TViewModel) BindingContext.DataContext;
            }
            set
            {
                ThreadAssert.IsUI();
                BindingContext.DataContext = value;
            }
        }

        public IMvxBindingContext BindingContext { get; }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.DataContextOnly;

        /// <summary>
        /// Localize re-sets static text for the new culture, and InvalidateBindings refreshes bound
        /// values; nothing happens without a view.
        /// </summary>
        public virtual void OnCurrentCultureChangedInUIThread()
        {
            if (View is not null)
            {
                Localize(View);
                _bindingBehavior?.InvalidateBindings();
            }
        }

        public void OnFragmentRemove()
        {
            Logger.Info("OnFragmentRemove");

            // Set before DestroyView so a pending OnViewStateRestored or scheduled inflate returns
            // early.
            _isFragmentRemoved = true;
            DestroyView();
        }

        /// <inheritdoc />
        object IFragmentWithDataContext.DataContext => DataContext;

        public virtual InflatePriority InflatePriority { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnCreate"))
            {
                Logger.Info("OnCreate((Bundle " + savedInstanceState.ToStringOrNullValue("<NULL>") + "))");

                // Runs before base.OnCreate so the priority is known when CreateView runs; base
                // receives null if the bundle is empty.
                RestoreInflatePriority(savedInstanceState);
                RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState);

                base.OnCreate(savedInstanceState.NullifyIfEmpty());
            }
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnViewStateRestored"))
            {
                base.OnViewStateRestored(savedInstanceState);

                if (_isFragmentRemoved)
                {
                    Logger.Info("OnViewStateRestored rejected because fragment has already been removed");
                    return;
                }

                // An immediately inflated layout is set up now; otherwise the stub is inflated now
                // or later, at the scheduler's choice for this priority.
                if (IsLayoutInflated)
                {
                    OnLayoutCreated();
                    BindAndLocalize();
                }
                else
                {
                    // With no token yet from OnCreateView, None is used, and the scheduled call
                    // then cannot be cancelled.
                    Core.Framework.Extension.Application.Resolver.Instance.Resolve<IViewActionScheduler>()
                        .InvokeOrSchedule(TryInflateViewStub, InflatePriority, _inflateCancellationTokenSource?.PublicToken ?? PublicCancellationToken.None);
                }
            }
        }

        protected virtual void OnLayoutCreated()
        {
        }

        private void RestoreInflatePriority(Bundle savedInstanceState)
        {
            // First creation has no bundle, so the current priority is kept; a bundle without the
            // key gives 0, which is cast to InflatePriority.
            if (savedInstanceState == null)
                return;

            InflatePriority = CastExtensions.CastTo<InflatePriority>(savedInstanceState.GetInt(_bundleKey));
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState?.PutInt(_bundleKey, (int) InflatePriority);

            // Logs the length of the bundle's string form as a rough size measure.
            Logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        /// <summary>
        /// Sealed, so subclasses change the view through CreateView.
        /// </summary>
        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnCreateView"))
            {
                IsViewDestroyed = false;
                _inflateCancellationTokenSource = new PrivateCancellationToken();

                base.OnCreateView(inflater, container, savedInstanceState);
                _rootView = CreateView(inflater);

                return _rootView;
            }
        }

        /// <summary>
        /// The guard turns a late or repeated call into a no-op. Inflating swaps the stub for the
        /// layout inside the FrameLayout. If OnResume already ran before the layout existed,
        /// OnLayoutResume is called here instead.
        /// </summary>
        private void TryInflateViewStub()
        {
            if (IsViewDisposedOrRemoving || IsLayoutInflated || _isFragmentRemoved)
                return;

            Logger.Info("Inflate invoked for " + GetType().Name);

            using (TimeLog.Start(this, PerformanceLogMark.FragmentInflated))
            {
                _viewStub?.Inflate();
                IsLayoutInflated = true;
                OnLayoutCreated();
                BindAndLocalize();

                if (IsResumed)
                    OnLayoutResume();
            }
        }

        public override void OnDestroyView()
        {
            Logger.Info("OnDestroyView");

            // Runs before base so bindings are disposed while the views are still attached.
            DestroyView();

            base.OnDestroyView();
        }

        private void DestroyView()
        {
            if (IsViewDestroyed)
                return;

            IsViewDestroyed = true;

            using (TimeLog.Start(this, nameof(DestroyView)))
            using (SystemTrace.Measure(() => "OnDestroyView " + GetType().Name))
            {
                _bindingBehavior?.Dispose();

                // The culture listener is added only in BindAndLocalize, so it and OnLayoutDestroy
                // apply only when the layout was inflated.
                if (IsLayoutInflated)
                {
                    OnLayoutDestroy();
                    RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this);
                }

                _viewStub = null;
                IsLayoutInflated = false;
                _inflateCancellationTokenSource?.Cancel();
            }

            if (_rootView is ViewGroup viewGroup)
                viewGroup.RemoveAllViews();

            _rootView?.Dispose();
            _rootView = null;
        }

        protected virtual View CreateView(LayoutInflater inflater)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".CreateView"))
            {
                // The FrameLayout is always the returned root, which gives the stub a parent to
                // replace itself in.
                var result = new FrameLayout(Context);
                View rootView;

                if (InflatePriority == InflatePriority.Immediately)
                {
                    rootView = InflateOriginalLayout(result, inflater);
                    IsLayoutInflated = true;
                }
                else
                {
                    _viewStub = CreateViewStub();
                    rootView = _viewStub;
                }

                result.AddView(rootView);

                return result;
            }
        }

        /// <summary>
        /// Passing the frame with attachToRoot false gives the layout the frame's layout params;
        /// CreateView attaches it with AddView.
        /// </summary>
        private View InflateOriginalLayout(ViewGroup frameLayout, LayoutInflater inflater) => inflater.Inflate(LayoutId, frameLayout, false);

        /// <summary>
        /// NoId keeps the inflated layout's own root id.
        /// </summary>
        private ViewStub CreateViewStub() => new(Context, LayoutId) {InflatedId = View.NoId};

        /// <summary>
        /// Searches the current View on every call, so subclass view properties work only after
        /// inflation.
        /// </summary>
        protected T FindViewById<T>(int id) where T : View => View.FindViewById<T>(id);

        protected virtual void OnLayoutDestroy()
        {
        }

        private void BindAndLocalize()
        {
            using (SystemTrace.Measure(() => "OnLayoutCreated " + GetType().Name))
            {
                _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>()
                    .Create<BaseFragment<TViewModel>, TViewModel>(this);

                Localize(View);

                RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent
                    .AddListener(this, true);
            }
        }

        protected virtual void OnLayoutResume()
        {
        }

        public override void OnResume()
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnResume"))
            {
                // The keyboard is hidden on every resume; OnLayoutResume waits for the layout, and
                // TryInflateViewStub calls it if the layout is inflated after resume.
                base.OnResume();

                View.HideKeyboard();

                if (IsLayoutInflated)
                    OnLayoutResume();
            }

            Logger.Info(PerformanceLogMark.ViewCreated + " " + GetType().Name);
        }

        /// <summary>
        /// Forwards to the fluent overload, so subclasses overriding either one are called;
        /// overrides of this one must call base to reach the other.
        /// </summary>
        protected virtual void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            CreateBindings(view, (MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel>)bindingSet);
        }

        /// <summary>
        /// The older form of CreateBindings that some views still override; the one above calls it.
        /// </summary>
        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        ~BaseFragment()
        {
            // Pairs with the Add in the constructor.
            MemoryMonitorService.Remove();
        }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // Entry point from the binding system; the set must be a BindingSetWrapper of this
            // type, whose inner set is passed with the current View.
            CreateBindings(View, ((BindingSetWrapper<BaseFragment<TViewModel>, TViewModel> )bindingSet).BindingSet);
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;
    }
}
