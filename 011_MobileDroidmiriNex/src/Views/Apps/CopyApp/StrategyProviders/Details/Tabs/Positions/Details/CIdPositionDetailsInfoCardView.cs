/*
 * Card that shows a position's info as title and value rows inside its own inflated layout. Most
 * titles are set once from localized strings in Localize. All values, plus the symbol and quantity
 * titles, come from bindings to the card's view model, so those two titles can change with the
 * data. The (Context, IAttributeSet) constructor is the signature that layout inflation uses, and
 * the Register attribute gives the class a fixed Java name to match.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Message;
using Mobile.Droid.miriNex.Self.Resources;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.Info;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
	[Android.Runtime.Register("mirinex.CIdPositionDetailsInfoCardView")]
	public class CIdPositionDetailsInfoCardView : BindableView<CIdPositionDetailsInfoCardView, ICIdPositionDetailsInfoCardViewModel>
	{
		public CIdPositionDetailsInfoCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => 2131427480;

		protected override void Localize()
		{
			base.Localize();
			// The symbol and quantity titles are absent here because they are bound from the view
			// model in CreateBindings.
			CardTitleView.Text = MobileStrings.Info;
			PositionIdTitleTextView.Text = MobileStrings.PositionID;
			CreatedTimeTitleTextView.Text = MobileStrings.CreatedTime;
			EntryPriceTitleTextView.Text = MobileStrings.EntryPrice;
			DirectionTitleTextView.Text = MobileStrings.CurrentDirection;
			LastModifiedTitleTextView.Text = MobileStrings.LastModifiedTime;
		}

		protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<CIdPositionDetailsInfoCardView, ICIdPositionDetailsInfoCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// No converter or format is passed to any of these bindings, so each value is shown
			// exactly as the view model's property supplies it.
			bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId);
			bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);

			bindingSet.BindText(QuantityValueTextView, vm => vm.CurrentQuantity);

			bindingSet.BindText(CreatedTimeValueTextView, vm => vm.CreatedTime);
			bindingSet.BindText(EntryPriceValueTextView, vm => vm.EntryPrice);
			bindingSet.BindText(DirectionValueTextView, vm => vm.CurrentDirection);
			bindingSet.BindText(LastModifiedValueTextView, vm => vm.LastModifiedTime);

			// Unlike the other titles, these two labels come from the view model rather than the
			// localized strings, so they follow whatever text the view model exposes for the
			// current position.
			bindingSet.BindText(QuantityTitleTextView, vm => vm.CurrentQuantityTitle);
			bindingSet.BindText(SymbolTitleTextView, vm => vm.SymbolTitle);
		}

		/// <summary>
		/// Each of these properties calls FindViewById again on every access; the title and value
		/// views are paired by name only, and their ids have no other link in this code.
		/// </summary>
		TextView CardTitleView => FindViewById<TextView>(2131231412);

		TextView PositionIdTitleTextView => FindViewById<TextView>(2131231423);
		TextView PositionIdValueTextView => FindViewById<TextView>(2131231424);

		TextView SymbolTitleTextView => FindViewById<TextView>(2131231427);
		TextView SymbolValueTextView => FindViewById<TextView>(2131231428);

		TextView QuantityTitleTextView => FindViewById<TextView>(2131231425);
		TextView QuantityValueTextView => FindViewById<TextView>(2131231426);

		TextView CreatedTimeTitleTextView => FindViewById<TextView>(2131231413);
		TextView CreatedTimeValueTextView => FindViewById<TextView>(2131231414);

		TextView EntryPriceTitleTextView => FindViewById<TextView>(2131231418);
		TextView EntryPriceValueTextView => FindViewById<TextView>(2131231419);

		TextView DirectionTitleTextView => FindViewById<TextView>(2131231415);
		TextView DirectionValueTextView => FindViewById<TextView>(2131231416);

		TextView LastModifiedTitleTextView => FindViewById<TextView>(2131231421);
		TextView LastModifiedValueTextView => FindViewById<TextView>(2131231422);
	}
}
