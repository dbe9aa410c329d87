/*
 * Base FrameLayout for data-bound views that build their children in code through AddSubviews
 * instead of inflating a layout resource. Children are created in the constructor for Immediately,
 * by the view action scheduler on attach for other priorities except OnDemand, or by
 * InflateOnDemand. Every detach tears the children down through RemoveSubviews and clears the
 * inflated state, so the next attach builds them again. Each attachment gets its own binding
 * behavior. Derived views must remove in RemoveSubviews every child they added in AddSubviews.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class BindableFrameLayout<TView, TViewModel> : FrameLayout, IBindable<TViewModel>,
        IMvxBindingContextOwner, IInflateOnDemand
        where TView : BindableFrameLayout<TView, TViewModel>
        where TViewModel : class
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindableFrameLayout<TView, TViewModel>));
        private IBindingBehavior _bindingBehavior;
        private bool _isAttachedToWindow;
        private bool _isDetachedFromWindow;
        private bool _isInflatedOnDemand;
        /// <summary>
        /// Child count taken right after AddSubviews; after RemoveSubviews it tells whether
        /// children were expected to be removed.
        /// </summary>
        private int _subviewsCount;

        /// <summary>
        /// Protected so derived views can read it; replaced on each attach and cancelled on detach.
        /// </summary>
        protected PrivateCancellationToken InflateCancellationToken;
        protected abstract void AddSubviews();
        protected abstract void RemoveSubviews();

        protected BindableFrameLayout(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            MemoryMonitorService.Add(this);

            InflateCancellationToken = new PrivateCancellationToken();

            BindingContext = new MvxBindingContext();

            // Uses only the virtual InflatePriority; this class has no XML attribute path for the
            // priority.
            if (InflatePriority == InflatePriority.Immediately)
            {
                Inflate();
            }
        }

        /// <summary>
        /// Private, so derived views cannot check whether their subviews currently exist.
        /// </summary>
        private bool IsLayoutInflated { get; set; }
        protected virtual InflatePriority InflatePriority => InflatePriority.DispatchQueue;

        [SetToNullAfterBinding]
        public TViewModel DataContext
        {
            get => (TViewModel) BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // The binding set must wrap this exact TView and TViewModel, otherwise the cast
            // throws.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.DataContextChanged;
        }

        /// <summary>
        /// Detach resets both flags, so after reattaching an OnDemand view needs this call again to
        /// rebuild its children.
        /// </summary>
        public void InflateOnDemand()
        {
            if (_isInflatedOnDemand || IsLayoutInflated)
            {
                return;
            }

            Inflate();
            _isInflatedOnDemand = true;
        }

        private void Inflate()
        {
            // The inflate scheduled on attach and one asked on demand may both be queued: the later one finds the layout made.
            if (IsLayoutInflated)
            {
                return;
            }

            // ChildCount is sampled right after AddSubviews. For example, if it adds two views,
            // _subviewsCount is 2, and a detach that leaves any child behind logs an error.
            AddSubviews();
            _subviewsCount = ChildCount;

            IsLayoutInflated = true;

            // Only ApplyStyles runs here; this class has no Localize or OnLayoutReady step.
            ApplyStyles();

            // The attach work runs now if the view was attached before its children existed.
            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        protected virtual void ApplyStyles()
        {
        }

        public override void StartAnimation(Animation animation)
        {
            if (IsLayoutInflated)
            {
                base.StartAnimation(animation);
            }
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
            _isDetachedFromWindow = false;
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

        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;
            InflateCancellationToken = new PrivateCancellationToken();

            // An Immediately view is rebuilt synchronously on reattach, not through the scheduler.
            if (!IsLayoutInflated && InflatePriority == InflatePriority.Immediately)
            {
                // The subviews made in the constructor went at the last detach; they are made again at once.
                Inflate();
            }
            else if (!IsLayoutInflated && InflatePriority != InflatePriority.OnDemand)
            {
                RootResolver.Instance.Resolve<IViewActionScheduler>()
                    .InvokeOrSchedule(Inflate, InflatePriority, InflateCancellationToken.PublicToken);
            }
            else if (IsLayoutInflated)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();
            // A fresh binding behavior is created on each attach and disposed in
            // HandleLayoutDetachedFromWindow.
            _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        private void HandleLayoutDetachedFromWindow()
        {
            _bindingBehavior?.Dispose();
            OnLayoutDetachedFromWindow();
        }

        /// <summary>
        /// Sealed so the teardown order holds: cancel a pending inflate, dispose bindings, remove
        /// subviews, then clear the inflate flags.
        /// </summary>
        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            if (_isDetachedFromWindow)
            {
                return;
            }

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;

            InflateCancellationToken.Cancel();

            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();
            }

            // Runs even if the layout was never inflated, so RemoveSubviews must cope with having
            // no children.
            RemoveSubviews();

            // Subviews left here would be doubled when the next attach calls AddSubviews again.
            if (_subviewsCount > 0 && ChildCount > 0)
            {
                _logger.DevError($"You didn't remove subviews in `{nameof(RemoveSubviews)}()` method that had been created in AddSubviews()");
            }

            // Cleared so the next attach builds the children again.
            IsLayoutInflated = false;
            _isInflatedOnDemand = false;
        }

        ~BindableFrameLayout()
        {
            MemoryMonitorService.Remove();
        }

        /// <summary>
        /// Explicit disposal cancels a pending scheduled inflate; the finalizer path does not.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InflateCancellationToken.TryCancel();
            }

            base.Dispose(disposing);
        }
    }
}
