/*
 * Base layout control that inflates its layout resource into itself and then runs subclass hooks
 * in a fixed order: OnBeforeInflate, inflate, OnAfterInflate, Localize, ApplyStyles,
 * OnLayoutReady, and the attach handling if the view is already attached. When it inflates comes
 * from the overridable InflatePriority property, or from an XML attribute that overrides it. With
 * Constructor priority it inflates at once; with any priority other than Manual it is handed to
 * the view scheduler on attach, with a cancellation token that is recreated on each attach and
 * cancelled on detach. The attach and detach flags keep a second detach callback from running the
 * detach work again. The keyboard-hiding behaviour is created on each attach of an inflated layout
 * and disposed on detach. The instance is added to the memory monitor when built and removed in
 * the finalizer.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public abstract class ConstraintViewBase : ConstraintLayout
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConstraintViewBase));

		/// <summary>
		/// Resolved once in the constructor and never changed, so every later attach schedules with
		/// this stored value.
		/// </summary>
		private readonly InflatePriority _inflatePriority;
		private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
		/// <summary>
		/// Replaced with a fresh token on each attach, because the previous one was cancelled at
		/// detach.
		/// </summary>
		private PrivateCancellationToken _inflateCancellationToken;
		private bool _isAttachedToWindow;
		private bool _isDetachedFromWindow;

		protected ConstraintViewBase(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
		{
			MemoryMonitorService.Add(this);

			_inflateCancellationToken = new PrivateCancellationToken();
			// This reads the virtual InflatePriority from the base constructor, so a subclass
			// override runs before the subclass constructor body and must not depend on fields set
			// there.
			_inflatePriority = GetInflatePriority(context, attributeSet);

			// At this point the view is not attached, so Inflate skips the attach handling and
			// OnAttachedToWindow does it later.
			if (_inflatePriority == InflatePriority.Constructor)
				Inflate();
		}

		public override bool SaveEnabled => true;

		protected bool IsLayoutInflated { get; private set; }

		public virtual InflatePriority InflatePriority => InflatePriority.Blocking;

		protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

		public LayoutInflater LayoutInflater { get; set; }

		protected abstract int LayoutId { get; }

		/// <summary>
		/// Without attributes the property value is returned. With attributes the integer attribute
		/// wins, falling back to the property value cast to int when it is absent.
		/// </summary>
		private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
		{
			var inflatePriority = InflatePriority;

			if (attributeSet == null)
				return inflatePriority;

			// The using block disposes the styled attributes once the value is read.
			using (var styledAttributes = context.ObtainUnsortedStyledAttributes(attributeSet,
				       Resource.Styleable.Mobile_Droid_miriNex_Views_Controls_ConstraintViewBase))
			{
				return (InflatePriority)styledAttributes.GetInteger(
					Resource.Styleable.Mobile_Droid_miriNex_Views_Controls_ConstraintViewBase_mobileDroidMiriNexInflatePriority,
					(int)inflatePriority);
			}
		}

		/// <summary>
		/// If no inflater is found, only OnBeforeInflate has run, IsLayoutInflated stays false, and
		/// animations and attach or detach hooks keep treating the layout as missing.
		/// </summary>
		private void Inflate()
		{
			OnBeforeInflate();

			LayoutInflater = LayoutInflater.From(Context);
			if (LayoutInflater == null)
			{
				_logger.Error("LayoutInflater is null");
				return;
			}

			LayoutInflater.Inflate(LayoutId, this, true);

			IsLayoutInflated = true;

			OnAfterInflate();
			Localize();
			ApplyStyles();
			OnLayoutReady();

			// A scheduled inflate can finish after attach, when OnAttachedToWindow has already
			// skipped the attach handling, so it is done here instead.
			if (_isAttachedToWindow)
				HandleLayoutAttachedToWindow();
		}

		/// <summary>
		/// Animations requested before the layout exists are dropped.
		/// </summary>
		public override void StartAnimation(Animation animation)
		{
			if (IsLayoutInflated)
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

		protected virtual void Localize()
		{
		}

		protected virtual void ApplyStyles()
		{
		}

		/// <summary>
		/// Sealed so that subclasses react through OnLayoutAttachedToWindow, which only runs once
		/// the layout exists.
		/// </summary>
		protected sealed override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			_isAttachedToWindow = true;
			_isDetachedFromWindow = false;

			_inflateCancellationToken = new PrivateCancellationToken();

			// This checks the stored priority, so a Manual value from the attribute also
			// stops scheduling here.
			if (!IsLayoutInflated && _inflatePriority != InflatePriority.Manual)
			{
				var viewScheduler = RootResolver.Instance.Resolve<IViewActionScheduler>();

				// The public token lets detach cancel an inflate that is still pending.
				viewScheduler.InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken.PublicToken);
			}
			else if (IsLayoutInflated)
				HandleLayoutAttachedToWindow();
		}

		private void HandleLayoutAttachedToWindow()
		{
			OnLayoutAttachedToWindow();

			// A new behaviour is created on each attach and disposed on the matching detach.
			if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
				_hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
		}

		private void HandleLayoutDetachedFromWindow()
		{
			// The behaviour is null when the subclass turns it off or the layout was never
			// attached after inflating.
			_hideKeyboardIfControlNotFocusedBehavior?.Dispose();

			OnLayoutDetachedFromWindow();
		}

		protected sealed override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();

			// A second detach callback without an attach in between returns here, so the detach
			// work runs once.
			if (_isDetachedFromWindow)
				return;

			_isDetachedFromWindow = true;
			_isAttachedToWindow = false;

			// Cancels an inflate still waiting in the scheduler.
			_inflateCancellationToken.Cancel();

			if (IsLayoutInflated)
				HandleLayoutDetachedFromWindow();
		}

		/// <summary>
		/// Pairs with the Add call in the constructor.
		/// </summary>
		~ConstraintViewBase()
		{
			MemoryMonitorService.Remove();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Explicit disposal also cancels the inflate token.
				_inflateCancellationToken.TryCancel();
			}

			base.Dispose(disposing);
		}
	}
}
