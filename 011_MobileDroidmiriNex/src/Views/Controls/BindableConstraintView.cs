/*
 * Base ConstraintLayout for data-bound custom views that inflates a layout resource in one of
 * three ways, chosen by the inflatePriority XML attribute or the InflatePriority property: in the
 * constructor, through the view action scheduler on attach, or only when InflateOnDemand is
 * called. Once the layout exists, Localize, ApplyStyles and OnLayoutReady run in that order. While
 * the view is attached, it keeps a binding behavior, an optional keyboard-hiding behavior and a
 * culture-change listener. Detaching cancels a pending scheduled inflation and disposes those
 * behaviors, and the next attach creates them anew. Derived views supply LayoutId and their
 * bindings through CreateBindings.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Application;
using Common.Domain.Application.Events;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The TView constraint lets the class cast itself to the concrete view type when it creates
    /// the binding behavior and passes typed binding sets to derived views.
    /// </summary>
    public abstract class BindableConstraintView<TView, TViewModel> : ConstraintLayout, IBindable<TViewModel>,
        IMvxBindingContextOwner, IMvxLayoutInflaterHolder, IInflateOnDemand,
        ICurrentCultureChangedUIThreadListener
        where TView : BindableConstraintView<TView, TViewModel>
        where TViewModel : class
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindableConstraintView<TView, TViewModel>));
        /// <summary>
        /// Read once in the constructor and used for every later inflate decision, so the XML value
        /// fixed at construction governs this instance.
        /// </summary>
        private readonly InflatePriority _inflatePriority;
        /// <summary>
        /// Replaced with a fresh token on each attach and cancelled on detach, so an inflation
        /// scheduled during an earlier attachment is cancelled.
        /// </summary>
        private PrivateCancellationToken _inflateCancellationToken;
        private IBindingBehavior _bindingBehavior;
        private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
        private bool _isAttachedToWindow;
        private bool _isDetachedFromWindow;
        private bool _isInflatedOnDemand;

        protected abstract int LayoutId { get; }

        protected BindableConstraintView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            // Paired with the Remove call in the finalizer.
            MemoryMonitorService.Add(this);

            _inflateCancellationToken = new PrivateCancellationToken();
            _inflatePriority = GetInflatePriority(context, attributeSet);

            SaveEnabled = true;
            BindingContext = new MvxConfiguration.BindingContext(this, null);

            // Only Immediately inflates inside the constructor; every other priority waits for
            // attach or for InflateOnDemand.
            if (_inflatePriority == InflatePriority.Immediately)
            {
                Inflate();
            }
        }

        protected bool IsLayoutInflated { get; private set; }

        /// <summary>
        /// Default priority for the type; an inflatePriority attribute in XML overrides it for a
        /// single instance.
        /// </summary>
        public virtual InflatePriority InflatePriority => InflatePriority.DispatchQueue;
        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        [SetToNullAfterBinding]
        public TViewModel DataContext
        {
           // A hard cast: anything other than a TViewModel or null in the binding context throws
           // InvalidCastException.
           get => (TViewModel) BindingContext.DataContext;
           set => BindingContext.DataContext = value;
        }
        
        public IMvxBindingContext BindingContext { get; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // The binding set passed in through the interface must be a BindingSetWrapper of this
            // exact TView and TViewModel, otherwise the cast throws.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.DataContextChanged;
        }

        /// <summary>
        /// Re-runs Localize and refreshes existing bindings so texts follow the new culture. The
        /// listener is registered only while the view is attached with a layout (see
        /// HandleLayoutAttachedToWindow).
        /// </summary>
        void ICurrentCultureChangedUIThreadListener.OnCurrentCultureChangedInUIThread()
        {
            Localize();
            _bindingBehavior?.InvalidateBindings();
        }

        public void InflateOnDemand()
        {
            // Returns early if any path has already built the layout, so repeated calls are
            // harmless.
            if (_isInflatedOnDemand || IsLayoutInflated)
            {
                return;
            }

            Inflate();
            _isInflatedOnDemand = true;
        }

        public LayoutInflater LayoutInflater { get; set; }

        /// <summary>
        /// The XML attribute wins when present. The virtual InflatePriority is used when there is
        /// no attribute set, or when the attribute is absent, in which case GetInteger returns the
        /// default. For example, if the override returns DispatchQueue but the XML sets OnDemand,
        /// the view waits for InflateOnDemand.
        /// </summary>
        private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
        {
            var defaultInflatePriority = InflatePriority;
            if (attributeSet is null)
            {
                return defaultInflatePriority;
            }

            using var attributes = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.BindableView);
            return (InflatePriority)attributes.GetInteger(Resource.Styleable.BindableView_inflatePriority, (int)defaultInflatePriority);
        }

        private void Inflate()
        {
            // An inflation scheduled at attach may come after InflateOnDemand has built the layout.
            if (IsLayoutInflated) return;
            // The property has a public setter, but any value set from outside is overwritten here
            // with the inflater for this view's context.
            LayoutInflater = LayoutInflater.From(Context);
            if (LayoutInflater is null)
            {
                _logger.Error($"{nameof(LayoutInflater)} is null");
                return;
            }

            // With attachToRoot set to true, the inflated children are added directly to this
            // layout.
            LayoutInflater.Inflate(LayoutId, this, true);
            IsLayoutInflated = true;

            // Localize, ApplyStyles and OnLayoutReady run only after the children exist, so
            // overrides can look them up.
            Localize();
            ApplyStyles();
            OnLayoutReady();

            // If inflation happened after the attach, the attach work that OnAttachedToWindow
            // skipped is done now.
            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        /// <summary>
        /// Animations started before inflation are dropped, not queued.
        /// </summary>
        public override void StartAnimation(Animation animation)
        {
            if (IsLayoutInflated)
            {
                base.StartAnimation(animation);
            }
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
            // The cast assumes the set is actually an MvxFluentBindingDescriptionSet; any other
            // subtype throws.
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

        /// <summary>
        /// Sealed so the flags, token and inflate scheduling here always run; derived views hook in
        /// through OnLayoutAttachedToWindow.
        /// </summary>
        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;
            // A new token is needed for each attach, because the previous one was cancelled at the
            // last detach.
            _inflateCancellationToken = new PrivateCancellationToken();

            // There are three cases. If the view is not inflated and its priority is not OnDemand,
            // Inflate goes to the scheduler with that priority. If it is not inflated and its
            // priority is OnDemand, nothing happens until InflateOnDemand. If it is already
            // inflated, the attach work runs now.
            if (!IsLayoutInflated && _inflatePriority != InflatePriority.OnDemand)
            {
                // Both this check and scheduling use the value read from attributes.
                RootResolver.Instance.Resolve<IViewActionScheduler>()
                    .InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken.PublicToken);
            }
            else if (IsLayoutInflated)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();
            // A new behavior is created on each attach and disposed in
            // HandleLayoutDetachedFromWindow.
            _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
            if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
            {
                _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
            }

            // Culture changes are listened for only while attached; OnDetachedFromWindow removes
            // the listener again.
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveAndAddListener(this);

            // The performance log mark is written only when the build configuration enables test
            // tools.
            if (((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools)
            {
                _logger.Info(PerformanceLogMark.CustomViewLoaded);
            }
        }

        private void HandleLayoutDetachedFromWindow()
        {
            _bindingBehavior?.Dispose();
            // Null-conditional because the keyboard behavior is created only when
            // HasHideKeyboardOnTouchIfNotFocusedBehavior is true.
            _hideKeyboardIfControlNotFocusedBehavior?.Dispose();
            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // Guards against a second detach without an attach in between; the flag is reset in
            // OnAttachedToWindow.
            if (_isDetachedFromWindow)
            {
                return;
            }

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;

            // Cancels an inflation still waiting in the scheduler from this attachment.
            _inflateCancellationToken.Cancel();

            // The behaviors exist only if the layout was inflated, since
            // HandleLayoutAttachedToWindow creates them.
            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();
            }

            // Removal also runs when the layout never inflated and the listener was never added.
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>()
                .CurrentCultureChangedEvent.RemoveListener(this);
        }

        ~BindableConstraintView()
        {
            MemoryMonitorService.Remove();
        }

        /// <summary>
        /// Only the explicit dispose path cancels the pending inflation token; the finalizer path
        /// skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inflateCancellationToken.TryCancel();
            }

            base.Dispose(disposing);
        }
    }
}
