/*
 * Displays a position's info card as caption and value rows. LayoutId names the layout whose
 * TextViews the private properties look up by id. Localize fills the fixed captions from localized
 * strings. CreateBindings binds every value, plus the two captions that depend on the data, to the
 * card's view model.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.Info;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions.Details;

/// <summary>
/// Register exposes the class to Java under this name, which is the name an XML layout must use to
/// inflate the card.
/// </summary>
[Register("ctrader.CIdPositionDetailsInfoCardView")]
public class CIdPositionDetailsInfoCardView : BindableView<CIdPositionDetailsInfoCardView, ICIdPositionDetailsInfoCardViewModel>
{
	public CIdPositionDetailsInfoCardView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
	}

	protected override int LayoutId => Resource.Layout.cid_position_details_info_card;

	/// <summary>
	/// Symbol and quantity captions are left out here because CreateBindings binds them to
	/// SymbolTitle and CurrentQuantityTitle, so they can change with the view model.
	/// </summary>
	protected override void Localize()
	{
		base.Localize();

		CardTitleView.Text = MobileStrings.Info;
		PositionIdTitleTextView.Text = MobileStrings.PositionID;
		CreatedTimeTitleTextView.Text = MobileStrings.CreatedTime;
		EntryPriceTitleTextView.Text = MobileStrings.EntryPrice;
		DirectionTitleTextView.Text = MobileStrings.CurrentDirection;
		LastModifiedTitleTextView.Text = MobileStrings.LastModifiedTime;
	}

	protected override void CreateBindings(BindingDescriptionSet<CIdPositionDetailsInfoCardView, ICIdPositionDetailsInfoCardViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The quantity row reads the Value inside CurrentQuantity, while every other row reads a
		// view model property directly.
		bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId)
			.BindText(SymbolValueTextView, vm => vm.SymbolName)
			.BindText(QuantityValueTextView, vm => vm.CurrentQuantity.Value)
			.BindText(CreatedTimeValueTextView, vm => vm.CreatedTime)
			.BindText(EntryPriceValueTextView, vm => vm.EntryPrice)
			.BindText(DirectionValueTextView, vm => vm.CurrentDirection)
			.BindText(LastModifiedValueTextView, vm => vm.LastModifiedTime)
			.BindText(QuantityTitleTextView, vm => vm.CurrentQuantityTitle)
			.BindText(SymbolTitleTextView, vm => vm.SymbolTitle);
	}

	/// <summary>
	/// Each property calls FindViewById on every access instead of caching the result, and each id
	/// it uses must exist in the cid_position_details_info_card layout.
	/// </summary>
	private TextView CardTitleView => FindViewById<TextView>(Resource.Id.cardTitleView);
	private TextView PositionIdTitleTextView => FindViewById<TextView>(Resource.Id.positionIdTitleTextView);
	private TextView PositionIdValueTextView => FindViewById<TextView>(Resource.Id.positionIdValueTextView);
	private TextView SymbolTitleTextView => FindViewById<TextView>(Resource.Id.symbolTitleTextView);
	private TextView SymbolValueTextView => FindViewById<TextView>(Resource.Id.symbolValueTextView);
	private TextView QuantityTitleTextView => FindViewById<TextView>(Resource.Id.quantityTitleTextView);
	private TextView QuantityValueTextView => FindViewById<TextView>(Resource.Id.quantityValueTextView);
	private TextView CreatedTimeTitleTextView => FindViewById<TextView>(Resource.Id.createdTimeTitleTextView);
	private TextView CreatedTimeValueTextView => FindViewById<TextView>(Resource.Id.createdTimeValueTextView);
	private TextView EntryPriceTitleTextView => FindViewById<TextView>(Resource.Id.entryPriceTitleTextView);
	private TextView EntryPriceValueTextView => FindViewById<TextView>(Resource.Id.entryPriceValueTextView);
	private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.directionTitleTextView);
	private TextView DirectionValueTextView => FindViewById<TextView>(Resource.Id.directionValueTextView);
	private TextView LastModifiedTitleTextView => FindViewById<TextView>(Resource.Id.lastModifiedTitleTextView);
	private TextView LastModifiedValueTextView => FindViewById<TextView>(Resource.Id.lastModifiedValueTextView);
}
