/*
 * Builds one selectable time-frame chip in the card's horizontal list. The card's view factory
 * creates the chip and gives it its view model. The name text shows the view model's Name. The
 * chip's alpha is driven by IsSelected through the inverted half-transparency converter.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	public class SymbolInfoAutochartistsTimeFrameItem : BindableView<SymbolInfoAutochartistsTimeFrameItem, IAutochartistTimeFrameViewModel>
	{
		public SymbolInfoAutochartistsTimeFrameItem(Context context) : base(context)
		{
		}

		protected override int LayoutId => Resource.Layout.symbol_info_autochartists_card_time_frame_item_view;

		protected override void CreateBindings(BindingDescriptionSet<SymbolInfoAutochartistsTimeFrameItem, IAutochartistTimeFrameViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The whole root layout is the tap target, and it is enabled or disabled together with
			// ClickCommand.
			bindingSet
				.BindText(NameTextView, vm => vm.Name)
				.BindProperty(NameTextView, v => v.Alpha, vm => vm.IsSelected, InvertedBoolToHalfTransparentConverter.Instance)
				.BindClickAndEnability(ConstraintLayout, vm => vm.ClickCommand);
		}

		private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.constraintLayout);
		private TextView NameTextView => FindViewById<TextView>(Resource.Id.nameTextView);
	}
}
