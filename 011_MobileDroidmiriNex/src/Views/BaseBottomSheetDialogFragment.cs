/*
 * Two abstract Android dialog bases, a bottom sheet and a Material alert dialog, that host a
 * dialog view model through a binding context and share the same lifecycle wiring. OnCreate passes
 * the saved bundle through the clear service and starts the back stack item behavior. Layout
 * creation sets cancelability, creates bindings through IBindingBehaviorFactory and calls
 * Localize. OnResume hides the keyboard and tracks the screen, OnDetach clears the DataContext,
 * and OnDestroyView and OnDestroy dispose what was created. The bottom sheet inflates its view in
 * OnCreateView, while the plain dialog inflates it in OnCreateDialog and exposes it through its
 * own View override.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using Core.Framework.Extension.Threading.Asserts;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.Dialog;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration.Fragments;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Analytic;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// Subclasses supply LayoutId and override the virtual hooks (CreateBindings, Localize,
    /// OnLayoutDestroy, OnTouchOutsideClick). TViewModel must be a class implementing
    /// IDialogViewModel so it can be cast from the binding context and supply an analytic screen
    /// id.
    /// </summary>
    public abstract class BaseBottomSheetDialogFragment<TViewModel> : BottomSheetDialogFragment,
                                                                      IFragmentWithDataContext,
                                                                      IBindable<TViewModel>,
                                                                      IMvxLayoutInflaterHolder,
                                                                      IDialogFragment
        where TViewModel : class, IDialogViewModel
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Created in OnLayoutCreated and disposed in OnDestroyView; it is null until the view
        /// state is first restored, hence the null-conditional dispose.
        /// </summary>
        private IBindingBehavior _bindingBehavior;
        /// <summary>
        /// Created at the end of OnCreate and disposed in OnDestroy; the null-conditional dispose
        /// covers a fragment destroyed before OnCreate ran.
        /// </summary>
        private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

        protected abstract int LayoutId { get; }

        /// <summary>
        /// Registers the instance with the memory monitor, which the finalizer undoes. The binding
        /// context is built before any lifecycle call, so DataContext can be assigned right after
        /// construction.
        /// </summary>
        protected BaseBottomSheetDialogFragment()
        {
            MemoryMonitorService.Add(this);
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            BindingContext = new MvxConfiguration.BindingContext(this, null);
        }

        /// <summary>
        /// Sealed so subclasses can't override it; OnLayoutCreated overwrites it from
        /// IsTouchOutsideCancelable, replacing any value set earlier.
        /// </summary>
        [Obsolete("Please use IsTouchOutsideCancelable instead")]
        public sealed override bool Cancelable
        {
            get { return base.Cancelable; }
            set { base.Cancelable = value; }
        }

        /// <summary>
        /// Drives both Cancelable and whether OnCancel calls OnTouchOutsideClick; false unless a
        /// subclass overrides it.
        /// </summary>
        protected virtual bool IsTouchOutsideCancelable
        {
            get { return false; }
        }

        public IBackStackItem BackStackItem { get; set; }

        public void Initialize()
        {
            ViewShownEventService.Raise();
        }

        /// <summary>
        /// The cast needs the binding set to be a BindingSetWrapper for exactly this generic type,
        /// or it throws InvalidCastException. Bindings are created against the current View, so
        /// this has to run after the view exists.
        /// </summary>
        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {

            var bindingSetWrapper = (BindingSetWrapper<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>) bindingSet;
            CreateBindings(View, bindingSetWrapper.BindingSet);
        }

        /// <summary>
        /// Both accessors assert the UI thread. The getter casts the binding context's object, so
        /// reading fails if it holds something other than a TViewModel.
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

        /// <summary>
        /// Default binding mode for a view model is OneTime; subclasses override to choose another
        /// mode.
        /// </summary>
        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.OneTime;
        }

        object IFragmentWithDataContext.DataContext
        {
            get { return DataContext; }
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater
        {
            get { return base.LayoutInflater; }
        }

        /// <summary>
        /// Reports every touch as handled.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            return true;
        }

        /// <summary>
        /// IClearBundleIfNeededService acts on the saved bundle first, and the base then receives
        /// the result of NullifyIfEmpty. The back stack behavior is created only after
        /// base.OnCreate and outside the trace scope.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreate"))
            {
                _logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");

                RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState);
                base.OnCreate(savedInstanceState.NullifyIfEmpty());
            }

            _obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
        }

        /// <summary>
        /// Layout setup runs only after the base has restored the view hierarchy state.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnViewStateRestored"))
            {
                base.OnViewStateRestored(savedInstanceState);
                OnLayoutCreated();
            }
        }

        /// <summary>
        /// Logs the length of the bundle's string form as a size hint; a null outState logs an
        /// empty length.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            _logger.Info(string.Format("Bundle length: {0}", outState?.ToString().Length));
        }

        /// <summary>
        /// Sealed: subclasses customize inflation through CreateView instead.
        /// </summary>
        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreateView"))
            {
                return CreateView(inflater, container);
            }
        }

        /// <summary>
        /// Clears the view model only when one is set; both the check and the clearing go through
        /// the DataContext accessors, which assert the UI thread.
        /// </summary>
        public override void OnDetach()
        {
            _logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");

            if (DataContext != null)
            {
                DataContext = null;
            }

            base.OnDetach();
        }

        /// <summary>
        /// Bindings are disposed before the subclass hook and before the base releases the view, so
        /// OnLayoutDestroy runs with bindings already gone.
        /// </summary>
        public override void OnDestroyView()
        {
            using (TimeLog.Start(this))
            using (SystemTrace.Measure(() => $"OnDestroyView {GetType().Name}"))
            {
                _bindingBehavior?.Dispose();
                OnLayoutDestroy();
                base.OnDestroyView();
            }
        }

        /// <summary>
        /// Inflates LayoutId without attaching it to the container and enables
        /// cancel-on-touch-outside on the dialog. Whether a cancel actually happens is then decided
        /// by Cancelable, which OnLayoutCreated sets later.
        /// </summary>
        protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.CreateView"))
            {
                var layout = inflater.Inflate(LayoutId, container, false);

                Dialog.SetCanceledOnTouchOutside(true);

                return layout;
            }
        }

        /// <summary>
        /// Throws before a view exists; once one exists, returns null when no view has the id.
        /// </summary>
        [return: MaybeNull]
        protected T FindViewById<T>(int id) where T : View
        {
            if (View == null)
                throw new InvalidOperationException("View doesn't exist");

            return View.FindViewById<T>(id);
        }

        protected virtual void OnLayoutDestroy()
        {
        }

        /// <summary>
        /// Resolves the binding factory from the root container on each call and keeps the result
        /// for OnDestroyView; Localize receives View, which must already be inflated.
        /// </summary>
        protected virtual void OnLayoutCreated()
        {
            using (SystemTrace.Measure(() => $"OnLayoutCreated {GetType().Name}"))
            {
                Cancelable = IsTouchOutsideCancelable;
                _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>(this);
                Localize(View);
            }
        }

        private void OnLayoutResume()
        {
            TrackAnalytic();
        }

        /// <summary>
        /// Skips tracking when no view model is bound, for example after OnDetach has cleared it.
        /// </summary>
        private void TrackAnalytic()
        {
            if (DataContext != null)
            {
                ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
            }
        }

        /// <summary>
        /// View is dereferenced directly for HideKeyboard, so resuming assumes the view was
        /// created; analytics are tracked after the keyboard is hidden.
        /// </summary>
        public override void OnResume()
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnResume"))
            {
                // When we start typing in search string then back and enter text 
                // search still doesn't have focus so hide keyboard on resume
                base.OnResume();

                View.HideKeyboard();

                OnLayoutResume();
            }
        }

        /// <summary>
        /// Sealed so that every cancel goes through the IsTouchOutsideCancelable check before the
        /// hook; the base cancel handling always runs first.
        /// </summary>
        public sealed override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            if (IsTouchOutsideCancelable)
            {
                OnTouchOutsideClick();
            }
        }

        protected virtual void OnTouchOutsideClick()
        {
        }

        /// <summary>
        /// The default body forwards to the older overload by casting the set, which requires it to
        /// actually be an MvxFluentBindingDescriptionSet. Overriding this overload without calling
        /// base skips the older one.
        /// </summary>
        protected virtual void CreateBindings(View view,
                                              BindingDescriptionSet<BaseBottomSheetDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
            CreateBindings(view, (MvxFluentBindingDescriptionSet<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>)bindingSet);
        }

        /// <summary>
        /// The older form of CreateBindings that some views still override; the one above calls it.
        /// </summary>
        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseBottomSheetDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        /// <summary>
        /// Finalizer paired with the constructor's MemoryMonitorService.Add.
        /// </summary>
        ~BaseBottomSheetDialogFragment()
        {
            MemoryMonitorService.Remove();
        }

        public override void OnDestroy()
        {
            _logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            _obtainBackStackItemBehavior?.Dispose();
            base.OnDestroy();
        }
    }

    /// <summary>
    /// Same lifecycle contract as the bottom sheet, but the view is built in OnCreateDialog and
    /// wrapped in a Material alert dialog. Touch-outside cancels are published through the
    /// TouchedOutside event instead of a virtual hook.
    /// </summary>
    public abstract class BaseDialogFragment<TViewModel> : DialogFragment,
                                                           IFragmentWithDataContext,
                                                           IBindable<TViewModel>,
                                                           IMvxLayoutInflaterHolder,
                                                           IDialogFragment
        where TViewModel : class, IDialogViewModel
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Holds the view inflated in OnCreateDialog; the View override returns it because
        /// OnCreateView isn't overridden here.
        /// </summary>
        private View _view;
        private IBindingBehavior _bindingBehavior;
        private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

        protected abstract int LayoutId { get; }

        protected BaseDialogFragment()
        {
            MemoryMonitorService.Add(this);
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            BindingContext = new MvxConfiguration.BindingContext(this, null);
        }

        [Obsolete("Please use IsTouchOutsideCancelable instead")]
        public sealed override bool Cancelable
        {
            get { return base.Cancelable; }
            set { base.Cancelable = value; }
        }

        /// <summary>
        /// Auto-property with no setter, so it is false unless a subclass overrides it.
        /// </summary>
        protected virtual bool IsTouchOutsideCancelable { get; }

        /// <summary>
        /// Returns the dialog's own view so that FindViewById, bindings, HideKeyboard and Localize
        /// all work on it; it is null before OnCreateDialog.
        /// </summary>
        public override View View
        {
            get { return _view; }
        }

        public IBackStackItem BackStackItem { get; set; }

        public void Initialize()
        {
            ViewShownEventService.Raise();
        }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // Same wrapper cast as in the bottom sheet; View here is the field set in
            // OnCreateDialog.
            var bindingSetWrapper = (BindingSetWrapper<BaseDialogFragment<TViewModel>, TViewModel>)bindingSet;
            CreateBindings(View, bindingSetWrapper.BindingSet);
        }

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

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.OneTime;
        }

        object IFragmentWithDataContext.DataContext
        {
            get { return DataContext; }
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater
        {
            get { return base.LayoutInflater; }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreate"))
            {
                _logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");

                RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState);
                base.OnCreate(savedInstanceState.NullifyIfEmpty());
            }

            _obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnViewStateRestored"))
            {
                base.OnViewStateRestored(savedInstanceState);
                OnLayoutCreated();
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            _logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        public override void OnDetach()
        {
            _logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");
            if (DataContext != null)
            {
                DataContext = null;
            }
            base.OnDetach();
        }

        public override void OnDestroyView()
        {
            using (TimeLog.Start(this))
            using (SystemTrace.Measure(() => $"OnDestroyView {GetType().Name}"))
            {
                _bindingBehavior?.Dispose();
                OnLayoutDestroy();
                base.OnDestroyView();
            }
        }

        /// <summary>
        /// Called from OnCreateDialog with a null container, so the layout root's layout parameters
        /// aren't resolved against a parent.
        /// </summary>
        protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.CreateView"))
            {
                return inflater.Inflate(LayoutId, container, false);
            }
        }

        protected T FindViewById<T>(int id) where T : View
        {
            if (View == null)
                throw new InvalidOperationException("View doesn't exist");

            return View.FindViewById<T>(id);
        }

        protected virtual void OnLayoutDestroy()
        {
        }

        /// <summary>
        /// Order: cancelability, subclass styles, fresh bindings, then localization.
        /// </summary>
        protected virtual void OnLayoutCreated()
        {
            using (SystemTrace.Measure(() => $"OnLayoutCreated {GetType().Name}"))
            {
                Cancelable = IsTouchOutsideCancelable;
                ApplyStyles();
                // A second run (see OnViewStateRestored) replaces the bindings: two would run each command twice.
                _bindingBehavior?.Dispose();
                _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseDialogFragment<TViewModel>, TViewModel>(this);
                Localize(View);
            }
        }

        /// <summary>
        /// Empty hook for subclasses, called on every run of OnLayoutCreated before the bindings
        /// are created.
        /// </summary>
        protected virtual void ApplyStyles()
        {

        }

        private void OnLayoutResume()
        {
            TrackAnalytic();
        }

        private void TrackAnalytic()
        {
            if (DataContext != null)
            {
                ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
            }
        }

        public override void OnResume()
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnResume"))
            {
                // When we start typing in search string then back and enter text 
                // search still doesn't have focus so hide keyboard on resume
                base.OnResume();
                View.HideKeyboard();
                OnLayoutResume();
            }
        }

        public sealed override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            if (IsTouchOutsideCancelable)
            {
                OnTouchOutsideClick();
            }
        }

        /// <summary>
        /// Raised from OnCancel only when IsTouchOutsideCancelable is true, with null event
        /// arguments.
        /// </summary>
        public event EventHandler TouchedOutside;

        private void OnTouchOutsideClick()
        {
            TouchedOutside.Raise(null);
        }

        protected virtual void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
            CreateBindings(view, (MvxFluentBindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel>)bindingSet);
        }

        /// <summary>
        /// The older form of CreateBindings that some views still override; the one above calls it.
        /// </summary>
        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        ~BaseDialogFragment()
        {
            MemoryMonitorService.Remove();
        }

        public override void OnDestroy()
        {
            _logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            _obtainBackStackItemBehavior?.Dispose();
            base.OnDestroy();
        }

        /// <summary>
        /// Inflates the layout, runs OnLayoutCreated on it, then wraps it in a dialog from
        /// MaterialAlertDialogBuilder; Context is passed through NotNull before building.
        /// </summary>
        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var inflater = LayoutInflater.From(Context);
            _view = CreateView(inflater, null);
            OnLayoutCreated();
            var dialog = new MaterialAlertDialogBuilder(Context.NotNull())
                        .SetView(_view)
                        .NotNull()
                        .Create();

            // Cancel-on-touch-outside is enabled here, but Cancelable, set from
            // IsTouchOutsideCancelable, decides whether outside touches actually cancel.
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }
    }
}
