/*
 * Shows one row of selectable colours for a drawing setting in a horizontally scrolling list, plus
 * a Custom button whose text and underline take on the selected colour. The items control wraps
 * each colour view model in a selectable colour view. Whenever the control finishes syncing views
 * to view models, the row finds the selected colour's view. After layout, it animates the scroll
 * to centre that view if the view is not fully visible. Each sync replaces the cancellation token
 * and the running animator, and Dispose stops both and removes the sync subscription.
 */
using System;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingColorRowParameterItemView : BaseRecyclerViewHolder<ColorRowParameterViewModel>
	{
		private const int AutoscrollDurationMilliseconds = 200;

		private bool _isDisposed;
		private Animator _scrollAnimator;
		private PrivateCancellationToken _scrollToSelectedCancellationToken;

		public DrawingColorRowParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			HorizontalItemsControl.SetViewFactory(ViewFactory);
			HorizontalItemsControl.ViewModelsToViewsSynced += HorizontalItemsControlOnViewModelsToViewsSynced;
		}

		private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.items_control);

		private Button CustomButton => FindViewById<Button>(Resource.Id.button_custom);

		private View CustomButtonUnderlineView => FindViewById<View>(Resource.Id.view_custom_underline);

		private HorizontalScrollView ScrollView => FindViewById<HorizontalScrollView>(Resource.Id.scroll_view);

		private static View ViewFactory(object viewModel, Context context)
		{
			// The cast requires every item in SelectableColors to be an IColorViewModel.
			return new DrawingSheetSelectableColorView(context, null)
			{
				DataContext = (Mobile.ViewModels.Controls.ColorPicker.IColorViewModel) viewModel
			};
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ColorRowParameterViewModel>, ColorRowParameterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.SelectableColors)
				.BindClick(CustomButton, vm => vm.SelectCustomColorCommand)
				.BindOneWayCombining(CustomButton, (c, value) => c.SetTextColor(value is not null
					? value.Value.ToAndroidColor()
					: c.GetMaterialColor(Resource.Attribute.Text_Disabled))
					, ObjectAndArgbToArgbWhenObjectNullCombiner.Instance, vm => vm.SelectedColorViewModel, vm => vm.Argb)
				.BindOneWayCombining(CustomButtonUnderlineView, (d, value) =>
					{
						if (value is not null)
						{
							d.Visibility = ViewStates.Visible;
							d.SetBackgroundColor(value.Value.ToAndroidColor());
						}
						else
						{
							// Gone rather than Invisible, so the underline takes no space when
							// there is no colour.
							d.Visibility = ViewStates.Gone;
						}
					}
					, ObjectAndArgbToArgbWhenObjectNullCombiner.Instance
					, vm => vm.SelectedColorViewModel
					, vm => vm.Argb);
		}

		private void HorizontalItemsControlOnViewModelsToViewsSynced()
		{
			// Sync events can still arrive after Dispose; this check keeps them from touching
			// released views.
			if (_isDisposed)
			{
				return;
			}

			var viewModel = DataContext;
			if (viewModel is ColorRowParameterViewModel colorRowParameterViewModel)
			{
				var children = HorizontalItemsControl.ItemsPanel.EnumerateDirectChildren().OfType<DrawingSheetSelectableColorView>().ToArray();
				// Falls back to the last colour view when no view's DataContext matches the
				// selected view model.
				var selectedColorView = children
					                        .FirstOrDefault(child => child.DataContext == colorRowParameterViewModel.SelectedColorViewModel) ??
				                        children.Last();

				// Cancelling the previous token drops a scroll still queued from an earlier sync,
				// so only the latest sync scrolls.
				_scrollToSelectedCancellationToken?.Cancel();
				_scrollToSelectedCancellationToken = new PrivateCancellationToken(); 
				
				RootResolver.Instance.Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>().ExecuteAsync(() =>
				{
					//wait for layout to complete
					if (selectedColorView.Left < ScrollView.ScrollX ||
					    selectedColorView.Right > ScrollView.ScrollX + ScrollView.Width)
					{
						if (_scrollToSelectedCancellationToken.IsCanceled)
						{
							return;
						}
						
						// A running animation is cancelled first so two animators never drive
						// ScrollX at the same time.
						if (_scrollAnimator?.IsRunning ?? false)
						{
							_scrollAnimator.Cancel();
						}

						// The target puts the view's centre in the middle of the viewport: with
						// Left 300, Right 340 and Width 200, the target is (300 + 340 - 200) / 2 =
						// 220, so 220 to 420 is shown around the centre at 320.
						_scrollAnimator = ObjectAnimator.OfInt(ScrollView, "ScrollX", 
							ScrollView.ScrollX, (selectedColorView.Left + selectedColorView.Right - ScrollView.Width) / 2)
							.NotNull()
							.SetDuration(AutoscrollDurationMilliseconds);
						_scrollAnimator.Start();
					}
				}, Core.Framework.Extension.Threading.DispatcherPriority.Background, _scrollToSelectedCancellationToken.PublicToken);

			}
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			CustomButton.Text = MobileStrings.Custom;
		}

		protected override void Dispose(bool disposing)
		{
			// Set before anything else so a sync handler that fires during or after teardown
			// returns early.
			_isDisposed = true;
			if (disposing)
			{
				_scrollToSelectedCancellationToken?.TryCancel();
				if (_scrollAnimator?.IsRunning ?? false)
				{
					_scrollAnimator.Cancel();
				}

				_scrollAnimator?.Dispose();
				// Unsubscribing from the long-lived items control keeps it from calling back into
				// this disposed holder.
				HorizontalItemsControl.ViewModelsToViewsSynced -= HorizontalItemsControlOnViewModelsToViewsSynced;
			}

			base.Dispose(disposing);
		}
	}
}
