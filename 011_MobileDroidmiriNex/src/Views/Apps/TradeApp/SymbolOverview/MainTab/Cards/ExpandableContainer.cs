/*
 * Shows a piece of content either cut to a fixed collapsed height, with an overlay and an expand
 * button, or at its full height. The constructor inflates the container layout, then inflates the
 * layout named by the viewStubLayout attribute into the inner wrapper. On the first attach, the
 * height from the layout params is kept as the collapsed height. After that,
 * OnInnerViewHeightChanged measures the content at its natural height and compares it with the
 * space left for content. The controls appear only when the content does not fit. The button click
 * toggles between wrap-content and collapsed layout params.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using ViewStates = Android.Views.ViewStates;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	/// <summary>
	/// Registers the class under this Java name so layout XML can create it with the two-argument
	/// constructor.
	/// </summary>
	[Android.Runtime.Register("ctrader.ExpandableContainer")]
	public sealed class ExpandableContainer : FrameLayout
	{
		private const int HeightToAllowConstrainedHeightWork = 0;
		/// <summary>
		/// Supplies the screen width used as the width cap when measuring the content.
		/// </summary>
		private readonly Lazy<IDeviceMetricsProvider> _deviceMetricsLazy = new(Core.Framework.Extension.Application.Resolver.Instance.Resolve<IDeviceMetricsProvider>());
		/// <summary>
		/// Height read from the layout params on the first attach. Every collapsed-layout
		/// calculation is based on it.
		/// </summary>
		private int _collapsedHeight;
		/// <summary>
		/// Keeps the collapsed height from being overwritten by the wrap-content height set later,
		/// when the view is detached and attached again.
		/// </summary>
		private bool _defaultHeightInited;
		private bool _expanded;
		private bool _expandingControlsAreVisible;

		public ExpandableContainer(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
			LayoutInflater.From(Context).Inflate(Resource.Layout.Expandable_Container, this, true);

			var innerViewStubId = InitInnerViewStub(context, attributeSet);
			LayoutInflater.From(Context).Inflate(innerViewStubId, InnerViewWrapper, true);
			// The stub layout's root is assumed to be the wrapper's only child.
			InnerView = InnerViewWrapper.GetChildAt(0);
		}

		/// <summary>
		/// Call this whenever the content changes size. Controls are shown only if the natural
		/// height is strictly greater than the content space, and any change returns the container
		/// to the collapsed state.
		/// </summary>
		public void OnInnerViewHeightChanged()
		{
			_expandingControlsAreVisible = GetInnerViewMeasuredHeight() > GetMaximumContentHeight();

			RefreshExpandingControlsVisibility();
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			InitCollapsedHeight();

			// Paired with the unsubscribe in OnDetachedFromWindow, so repeated attach and detach
			// cycles never add duplicate handlers.
			ExpandButton.Click += ToggleExpandedState;

			OnInnerViewHeightChanged();
		}

		private void InitCollapsedHeight()
		{
			if (_defaultHeightInited)
			{
				return;
			}

			_defaultHeightInited = true;

			// The collapsed height must be read here, before any refresh replaces it with
			// WrapContent.
			_collapsedHeight = LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().Height;

			InnerViewWrapper.LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().MatchConstraintMaxHeight = GetMaximumContentHeight();
		}

		protected override void OnDetachedFromWindow()
		{
			ExpandButton.Click -= ToggleExpandedState;

			base.OnDetachedFromWindow();
		}

		private void ToggleExpandedState(object sender, EventArgs e)
		{
			_expanded = !_expanded;

			RefreshExpandedState();
		}

		private int GetInnerViewMeasuredHeight()
		{
			// Width is capped at the screen width, and height is unspecified, so MeasuredHeight is
			// the content's full natural height.
			var widthSpec = MeasureSpec.MakeMeasureSpec(_deviceMetricsLazy.Value.WidthPixels, MeasureSpecMode.AtMost);
			var heightSpec = MeasureSpec.MakeMeasureSpec(HeightToAllowConstrainedHeightWork, MeasureSpecMode.Unspecified);

			InnerView.Measure(widthSpec, heightSpec);

			return InnerView.MeasuredHeight;
		}

		private int GetMaximumContentHeight()
		{
			// A spec of 0 is UNSPECIFIED with size 0, so the button measures at its own preferred
			// height.
			ExpandButton.Measure(0, HeightToAllowConstrainedHeightWork);
			// Space for content is the collapsed height minus the wrapper's bottom margin and the
			// button's height and vertical margins. For example, 300 − 8 − 48 − 4 − 4 = 236 px.
			return _collapsedHeight - InnerViewWrapper.LayoutParameters.CastTo<MarginLayoutParams>().BottomMargin -
			       ExpandButton.MeasuredHeight - ExpandButton.LayoutParameters.CastTo<MarginLayoutParams>().TopMargin -
			       ExpandButton.LayoutParameters.CastTo<MarginLayoutParams>().BottomMargin;
		}

		private void RefreshExpandedState()
		{
			if (_expanded)
			{
				SetHeightToWrapContent();

				InnerViewOverlay.Visibility = false.ToViewState();
				ExpandButton.SetImageResource(Resource.Drawable.fc_minimize_48_theme);
			}
			else
			{
				ExpandButton.SetImageResource(Resource.Drawable.fc_maximize_48_theme);

				InnerViewOverlay.Visibility = true.ToViewState();
				SetHeightToCollapsedHeight();
			}
		}

		private void InitExpandingControls()
		{
			// Every visibility refresh that finds overflow starts from the collapsed state,
			// whatever the user chose before.
			_expanded = false;

			InnerViewOverlay.Visibility = (!_expanded).ToViewState();
			ExpandButton.Visibility = (!_expanded).ToViewState();
		}

		private void HideExpandingControls()
		{
			SetHeightToWrapContent();
			InnerViewOverlay.Visibility = false.ToViewState();
			ExpandButton.Visibility = false.ToViewState();
		}

		private void SetHeightToWrapContent()
		{
			LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().Height = ViewGroup.LayoutParams.WrapContent;

			var innerViewWrapperLayoutParameters = InnerViewWrapper.LayoutParameters.CastTo<ConstraintLayout.LayoutParams>();
			innerViewWrapperLayoutParameters.ConstrainedHeight = false;
			innerViewWrapperLayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			// A max height of 0 removes the ConstraintLayout cap, so the content can grow freely.
			innerViewWrapperLayoutParameters.MatchConstraintMaxHeight = HeightToAllowConstrainedHeightWork;
		}

		private void SetHeightToCollapsedHeight()
		{
			LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().Height = _collapsedHeight;

			var innerViewWrapperLayoutParameters = InnerViewWrapper.LayoutParameters.CastTo<ConstraintLayout.LayoutParams>();
			innerViewWrapperLayoutParameters.ConstrainedHeight = true;
			// Height 0 means match-constraint, so the wrapper fills the space and is cut off at
			// the max computed just below.
			innerViewWrapperLayoutParameters.Height = 0;
			innerViewWrapperLayoutParameters.MatchConstraintMaxHeight = GetMaximumContentHeight();
		}

		private void RefreshExpandingControlsVisibility()
		{
			if (_expandingControlsAreVisible)
			{
				InitExpandingControls();
				RefreshExpandedState();
			}
			else
			{
				HideExpandingControls();
			}
		}

		private static int InitInnerViewStub(Context context, IAttributeSet attributeSet)
		{
			// The typed array is disposed when the method returns. If the attribute is absent, 0
			// is returned.
			using var typedArray = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.ExpandableContainer);
			return typedArray.GetResourceId(Resource.Styleable.ExpandableContainer_viewStubLayout, 0);
		}

		/// <summary>
		/// These lookups run on every access rather than being cached.
		/// </summary>
		private View InnerViewOverlay => FindViewById<View>(Resource.Id.expandableContainer_innerViewOverlay);
		private ImageButton ExpandButton => FindViewById<ImageButton>(Resource.Id.expandableContainer_expandButton);
		private FrameLayout InnerViewWrapper => FindViewById<FrameLayout>(Resource.Id.expandableContainer_innerViewWrapper);
		private View InnerView { get; }
	}
}
