/*
 * Full-screen tutorial overlay that draws frames around controls elsewhere on screen and decides
 * which touches pass through to them. When the bound step view model changes, the view cancels
 * pending step work. It may then wait and scroll through services built from the main activity's
 * back-stack adapter, collect the step's highlighted items and turn them into on-screen regions.
 * Global layout listeners on those items rebuild the regions whenever the items move. Draw paints
 * the frames from those regions, and OnTouchEvent lets touches inside them fall through.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.Binding.Core;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Common.Domain.Extensions;
using Common.Domain.Tutorial;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Models;
using Mobile.Droid.miriNex.Views.Tutorial.Utilities;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Tutorial.StepViewModels;
using Mobile.Views.Enums;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
	[Register("ctrader.TutorialView")]
	public sealed class TutorialView : BindableConstraintView<TutorialView, ITutorialViewModel>, ViewTreeObserver.IOnGlobalLayoutListener
	{
		private ITutorialStepViewModel _contentDataContext;
		private readonly IList<HighlightedItem> _highlightedItems = new List<HighlightedItem>();
		/// <summary>
		/// Screen-space regions derived from _highlightedItems, rebuilt on every layout pass and
		/// read by both Draw and OnTouchEvent.
		/// </summary>
		private readonly IList<ScreenHighlightedItem> _screenHighlightedItems = new List<ScreenHighlightedItem>();
		/// <summary>
		/// Token of the latest step change, replaced on each change so an older refresh that is
		/// still awaiting can see it was superseded.
		/// </summary>
		private IPrivateCancellationToken _privateCancellationToken;
		private ScrollIfNeededService _scrollIfNeededService;
		private WaitForTutorialIfNeededService _waitForTutorialIfNeededService;

		private TutorialStepView TutorialStepView => FindViewById<TutorialStepView>(Resource.Id.tutorialStepView);
		private TutorialStartStepView TutorialStartStepView => FindViewById<TutorialStartStepView>(Resource.Id.tutorialStartStepView);
		private Space SpaceForBalanceLine => FindViewById<Space>(Resource.Id.spaceForBalanceLine);

		public TutorialView(Context context) : base(context, null)
		{
		}

		public TutorialView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;
		protected override int LayoutId => Resource.Layout.viewTutorial;

		[JetBrains.Annotations.UsedImplicitly]
		public ITutorialStepViewModel ContentDataContext
		{
			get => _contentDataContext;
			set
			{
				// Setting the same step again is ignored, so rebinding does not restart the
				// wait-and-scroll sequence.
				if (_contentDataContext == value)
					return;

				_contentDataContext = value;

				// A null step ends highlighting. Listeners are removed before the lists are
				// cleared, because removal walks _highlightedItems.
				if (_contentDataContext == null)
				{
					_privateCancellationToken?.Cancel();
					UnsubscribeFromLayoutChange();
					_highlightedItems.Clear();
					_screenHighlightedItems.Clear();
					this.Invalidate();
				}
				else
					ScrollAndRefreshScreenHighlightedItems();
			}
		}

		[JetBrains.Annotations.UsedImplicitly]
		public bool HandleEvents { get; set; }

		[JetBrains.Annotations.UsedImplicitly]
		public IMobileCommand ClickCommand { get; set; }

		public void OnGlobalLayout()
		{
			RefreshScreenHighlightedItems();
		}

		protected override async void OnLayoutReady()
		{
			base.OnLayoutReady();

			// ViewGroups skip their own drawing by default. Clearing that flag makes the framework
			// call Draw, so the frames get painted.
			this.SetWillNotDraw(false);

			// The services are created only once the container is ready. Until then they stay
			// null, and step changes skip waiting and scrolling.
			await Resolver.Instance.InitializedTask;

			var backStackViewsManager = (Context as MainActivity)?.FragmentManagerAdapterForTutorial;

			_waitForTutorialIfNeededService = Resolver.Instance.Resolve<IFactory<Mobile.ViewModels.Services.Navigation.BackStack.IBackStackViewsManagerAdapter, WaitForTutorialIfNeededService>>().Create(backStackViewsManager);
			_scrollIfNeededService = Resolver.Instance.Resolve<IFactory<Mobile.ViewModels.Services.Navigation.BackStack.IBackStackViewsManagerAdapter, ScrollIfNeededService>>().Create(backStackViewsManager);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (e == null)
				return false;

			// With events disabled, every touch is consumed, which blocks the UI behind the
			// overlay.
			if (!HandleEvents)
				return true;

			// When the step has a click command, every touch event that reaches here runs it and
			// is consumed.
			if (ClickCommand != null)
			{
				ClickCommand.Execute();
				return true;
			}

			var x = e.GetX();
			var y = e.GetY();
			// Returning false for a point inside a highlighted region lets that touch reach the
			// view underneath. For example, a tap at (120, 300) inside a frame goes to the
			// highlighted control, while a tap anywhere else is consumed.
			foreach (var item in _screenHighlightedItems)
			{
				if (item.Contains(x, y))
					return false;
			}

			return true;
		}

		private async void ScrollAndRefreshScreenHighlightedItems()
		{
			_privateCancellationToken?.Cancel();
			_privateCancellationToken = new PrivateCancellationToken();
			// This local copy keeps this call's own token. If a newer step change replaces the
			// field during the awaits, this call stops at the check below.
			var cancellationToken = _privateCancellationToken;

			// Listeners must be removed while _highlightedItems still holds the previous step's
			// items, because PrepareHighlightedItems clears that list.
			UnsubscribeFromLayoutChange();
			ClearScreen();

			var step = _contentDataContext?.State.TutorialStep;
			if (step != null)
			{
				if (_waitForTutorialIfNeededService != null)
					await _waitForTutorialIfNeededService.WaitIfNeeded(step.Value, _privateCancellationToken.PublicToken).HandleCancellation();

				if (_scrollIfNeededService != null)
					await _scrollIfNeededService.ScrollIfNeeded(step.Value, _privateCancellationToken.PublicToken).HandleCancellation();

				if (cancellationToken.IsCanceled)
					return;

				PrepareHighlightedItems(step.Value);
			}

			RefreshScreenHighlightedItems();
			SubscribeToLayoutChange();
		}

		private void SubscribeToLayoutChange()
		{
			foreach (var item in _highlightedItems)
				item.Item?.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
		}

		private void UnsubscribeFromLayoutChange()
		{
			foreach (var item in _highlightedItems)
				item.Item?.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);
		}

		private void ClearScreen()
		{
			_screenHighlightedItems.Clear();
			this.Invalidate();
		}

		private void PrepareHighlightedItems(TutorialStep step)
		{
			_highlightedItems.Clear();
			_highlightedItems.AddRange(HighlightedItemsProvider.Get(step, Context as MainActivity));
		}

		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			TutorialStepView?.SetSurface1BackgroundColor();
			TutorialStartStepView?.SetSurface1BackgroundColor();
		}

		private void RefreshScreenHighlightedItems()
		{
			_screenHighlightedItems.Clear();
			foreach (var highlightedItem in _highlightedItems)
			{
				if (CheckVisibilityIfNeeded(highlightedItem))
					continue;

				var screenHighlightedItem = highlightedItem.ToScreenHighlightedItem(Context);
				if (screenHighlightedItem != null)
					_screenHighlightedItems.Add(screenHighlightedItem);
			}

			Invalidate();
		}

		/// <summary>
		/// Returns true when the item should be skipped, which happens only for items flagged
		/// CheckVisibility whose view is null or not Visible. An item with CheckVisibility false is
		/// kept even when hidden.
		/// </summary>
		private static bool CheckVisibilityIfNeeded(HighlightedItem highlightedItem)
		{
			return (highlightedItem.Item == null || highlightedItem.Item.Visibility != ViewStates.Visible) && highlightedItem.CheckVisibility;
		}

		public override void Draw(Canvas canvas)
		{
			// Frames are drawn before base.Draw, so the step panels render on top of them.
			canvas?.DrawFrameAroundHighlightedItems(_screenHighlightedItems, Context);

			base.Draw(canvas);
		}

		protected override void CreateBindings(BindingDescriptionSet<TutorialView, ITutorialViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindProperty(this, v => v.ContentDataContext, vm => vm.TutorialStepViewModel)
				.BindProperty(this, v => v.HandleEvents, vm => vm.HandleEvents)
				.BindProperty(this, v => v.ClickCommand, vm => vm.TutorialStepViewModel.ClickCommand)
				.BindVisibility(SpaceForBalanceLine, vm => vm.ShowBalanceLine)
				.BindVisibility(TutorialStepView, vm => vm.TutorialStepViewModel, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(TutorialStartStepView, vm => vm.StartStepViewModel, NullToGoneNotNullToVisibleConverter.Instance)
				.BindDataContext(TutorialStepView, vm => vm.TutorialStepViewModel)
				.BindDataContext(TutorialStartStepView, vm => vm.StartStepViewModel);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Cancels pending step work and detaches from the layout observers, so no
				// callbacks reach a disposed view.
				if (_privateCancellationToken != null && !_privateCancellationToken.IsCanceled)
					_privateCancellationToken.Cancel();

				UnsubscribeFromLayoutChange();
			}

			base.Dispose(disposing);
		}
	}
}
