/*
 * Base class for Android custom views that inflate their own layout and bind to a view model. The
 * layout is built either at once in the constructor or later, through a scheduler, once the view
 * is attached. Inflation runs fixed hooks in order. Attach-time setup then creates the binding
 * behavior, an optional keyboard-hiding behavior and a culture-change listener, and detach
 * disposes them. Either Inflate or OnAttachedToWindow may come first, so the attach and detach
 * flags decide which of the two runs that setup, and a cancellation token ties a scheduled
 * inflation to the current attach.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Application;
using Common.Domain.Application.Events;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.TestTools.Performance;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class BindableView<TView, TViewModel> : FrameLayout, IBindable<TViewModel>, IMvxBindingContextOwner, IMvxLayoutInflaterHolder, IInflateOnDemand,
        ICurrentCultureChangedUIThreadListener where TView : BindableView<TView, TViewModel>
        where TViewModel : class
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindableView<TView, TViewModel>));

        /// <summary>
        /// Read once in the constructor and fixed for the view's lifetime. It picks sync inflation,
        /// a scheduled inflation at attach, or, for UIInvisible, no inflation until
        /// InflateOnDemand.
        /// </summary>
        private readonly InflatePriority _inflatePriority;

        private IBindingBehavior _bindingBehavior;
        private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
        /// <summary>
        /// Replaced at each attach and cancelled at detach, so an inflation scheduled during an
        /// earlier attach does not run after the view has left the window.
        /// </summary>
        private PrivateCancellationToken _inflateCancellationToken;
        private bool _isAttachedToWindow;
        /// <summary>
        /// Set by detach and cleared by attach; it keeps OnDetachedFromWindow from running its
        /// teardown twice.
        /// </summary>
        private bool _isDetachedFromWindow;
        private bool _isInflatedOnDemand;

        protected abstract int LayoutId { get; }
        protected bool IsLayoutInflated { get; private set; }

        protected BindableView(Context context, IAttributeSet? attributeSet = null) : base(context, attributeSet)
        {
            // Paired with the removal in the finalizer.
            MemoryMonitorService.Add(this);
            _inflateCancellationToken = new PrivateCancellationToken();
            // Reads the virtual InflatePriority, so a subclass override runs before the subclass
            // constructor body and must not depend on that subclass's fields.
            _inflatePriority = GetInflatePriority(context, attributeSet);
            SaveEnabled = true;
            BindingContext = new MvxConfiguration.BindingContext(this, null);

            // Sync views have their layout before any attach; the others wait for
            // OnAttachedToWindow or InflateOnDemand.
            if (_inflatePriority == InflatePriority.Sync) Inflate();
        }

        [SetToNullAfterBinding]
        public TViewModel DataContext
        {
            // The view model is stored on the binding context, and the getter casts it, so a data
            // context of another type throws InvalidCastException.
            get => (TViewModel)((IDataContextConsumer)BindingContext).DataContext;
            set => ((IDataContextConsumer)BindingContext).DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // Only binding sets of type BindingSetWrapper are accepted; any other set fails the
            // cast.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.Normal;
        }

        void ICurrentCultureChangedUIThreadListener.OnCurrentCultureChangedInUIThread()
        {
            // Texts are relocalized first, then existing bindings are re-evaluated so that bound
            // values pick up the new culture.
            Localize();
            _bindingBehavior?.InvalidateBindings();
        }

        public void InflateOnDemand()
        {
            // Does nothing when the layout already exists, whichever path built it.
            if (_isInflatedOnDemand || IsLayoutInflated) return;

            Inflate();
            _isInflatedOnDemand = true;
        }

        public virtual InflatePriority InflatePriority => InflatePriority.Normal;
        public LayoutInflater LayoutInflater { get; set; }

        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
        {
            var defaultValue = InflatePriority;
            // Views created from code have no attributes, so the virtual default applies.
            if (attributeSet == null) return defaultValue;

            using var typedArray = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.BindableView);
            // When present, the XML attribute inflatePriority overrides the default.
            return typedArray.GetEnum(Resource.Styleable.BindableView_inflatePriority, defaultValue);
        }

        private void Inflate()
        {
            // An inflation scheduled at attach may come after InflateOnDemand has built the layout.
            if (IsLayoutInflated) return;
            // The hooks run in this order: OnBeforeInflate, layout inflation into this view,
            // OnAfterInflate, Localize, ApplyStyles, OnLayoutReady. Child views therefore exist
            // from OnAfterInflate on.
            OnBeforeInflate();
            LayoutInflater = LayoutInflater.From(Context);
            LayoutInflater?.Inflate(LayoutId, this, true);
            IsLayoutInflated = true;
            OnAfterInflate();
            Localize();
            ApplyStyles();
            OnLayoutReady();

            // If the view was attached while the layout was still missing, attach skipped its
            // setup, so the setup runs here instead.
            if (_isAttachedToWindow) HandleLayoutAttachedToWindow();
        }

        public override void StartAnimation(Animation? animation)
        {
            // Animations requested before inflation are dropped, not queued.
            if (!IsLayoutInflated) return;

            base.StartAnimation(animation);
        }

        protected virtual void OnBeforeInflate()
        {
        }

        protected virtual void OnAfterInflate()
        {
        }

        protected virtual void OnLayoutReady()
        {
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
            _isDetachedFromWindow = false;
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        protected virtual void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            CreateBindings((MvxFluentBindingDescriptionSet<TView, TViewModel>)bindingSet);
        }

        /// <summary>
        /// The older form of CreateBindings that some views still override; the one above calls it.
        /// </summary>
        protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize()
        {
        }

        protected virtual void ApplyStyles()
        {
        }

        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;
            // A fresh token is needed because the previous one was cancelled at detach.
            _inflateCancellationToken = new PrivateCancellationToken();

            // UIInvisible views are not scheduled here; they inflate only through InflateOnDemand,
            // whose Inflate call then runs the attach setup because _isAttachedToWindow is already
            // set. Views that are already inflated run the setup at once. That covers Sync views
            // and views inflated during an earlier attach.
            if (!IsLayoutInflated && _inflatePriority != InflatePriority.UIInvisible)
                RootResolver.Instance.Resolve<IViewActionScheduler>().InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken.PublicToken);
            else if (IsLayoutInflated) HandleLayoutAttachedToWindow();
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();
            // A new binding behavior is created for each attach; the previous one was disposed at
            // detach.
            _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
            if (HasHideKeyboardOnTouchIfNotFocusedBehavior) _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
            // Removing before adding keeps a single registration when the setup runs again after a
            // reattach.
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveAndAddListener(this);
            if (((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools) _logger.Info(PerformanceLogMark.CustomViewLoaded);
        }

        private void HandleLayoutDetachedFromWindow()
        {
            _bindingBehavior?.Dispose();
            _hideKeyboardIfControlNotFocusedBehavior?.Dispose();
            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Repeated detach calls are ignored until the next attach clears the flag
            // again.
            if (_isDetachedFromWindow) return;

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;
            // Stops an inflation that is still waiting in the scheduler.
            _inflateCancellationToken.Cancel();
            // Teardown mirrors the setup, which only ran once the layout existed.
            if (IsLayoutInflated) HandleLayoutDetachedFromWindow();
            // The listener is removed whether or not the layout was inflated.
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this);
        }

        ~BindableView()
        {
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs only on explicit disposal and cancels any inflation still scheduled.
            if (disposing) _inflateCancellationToken.TryCancel();

            base.Dispose(disposing);
        }
    }
}
