/*
 * Connects a full-screen tabbed strategy provider details screen to its view model: a
 * start-or-restart copying button, an action menu button, and a grayed background overlay. The
 * action menu's open state flows back into the view model's IsGrayedBackgroundVisible, and that
 * same property drives the overlay's visibility, so opening the menu dims the screen behind it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details
{
	public class StrategyProviderDetailsTabbedView : BaseFullScreenTabbedFragment<IStrategyProviderDetailsTabbedViewModel>
	{
		protected override int LayoutId => Resource.Layout.StrategyProviderDetailsTabbedView;
		/// <summary>
		/// Each of these properties calls FindViewById on every access rather than caching the
		/// view.
		/// </summary>
		Button StartOrRestartCopyingButton => FindViewById<Button>(Resource.Id.startOrRestartCopyingButton);

		ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.actionMenuButton);
		View GrayedBackgroundView => FindViewById<View>(Resource.Id.grayedBackgroundView);

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStrategyProviderDetailsTabbedViewModel>, IStrategyProviderDetailsTabbedViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The button's title and command both come from the view model, and the command's
			// executable state sets whether the button is enabled.
			bindingSet
				.BindText(StartOrRestartCopyingButton, vm => vm.StartOrRestartCopyingButtonTitle)
				.BindClickAndEnability(StartOrRestartCopyingButton, vm => vm.StartOrRestartCopyingCommand);

			bindingSet.BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems)
				.BindProperty(ActionMenuButton, v => v.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, BindingMode.OneWayToSource)
				.BindVisibility(ActionMenuButton, vm => vm.IsActionMenuVisible, null)
				.BindVisibility(GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible, null);
		}
	}
}
