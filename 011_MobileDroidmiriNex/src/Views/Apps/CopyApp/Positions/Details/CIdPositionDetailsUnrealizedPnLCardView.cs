/*
 * Displays the unrealized profit-and-loss breakdown for a position as caption and value rows:
 * swaps, broker, mirroring and partner commissions, and gross and net figures. Localize sets the
 * fixed captions from localized strings. CreateBindings binds every value, plus the swaps caption,
 * to the view model. Each private property finds its TextView by id in the card layout.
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
using Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions.Details;

/// <summary>
/// The Java name registered here differs from the C# class name, so layouts must refer to this card
/// by the registered name.
/// </summary>
[Register("ctrader.CIdPositionDetailsUnrealizedProfitAndLossView")]
public class CIdPositionDetailsUnrealizedPnLCardView : BindableView<CIdPositionDetailsUnrealizedPnLCardView, ICIdPositionDetailsUnrealizedPnLViewModel>
{
	public CIdPositionDetailsUnrealizedPnLCardView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
	}

	protected override int LayoutId => Resource.Layout.cid_position_details_unrealized_pnl_card;

	protected override void Localize()
	{
		base.Localize();

		// The swaps caption is not set here because CreateBindings binds it to
		// UnrealizedSwapsTitle. The views whose names say GrossRealized and NetRealized receive
		// the abbreviated unrealized captions.
		CardTitleView.Text = MobileStrings.UnrealizedPnL;
		UnrealizedBrokerCommissionTitleTextView.Text = MobileStrings.UnrealizedBrokerCommission;
		UnrealizedMirroringCommissionTitleTextView.Text = MobileStrings.UnrealizedMirroringCommission;
		UnrealizedPartnerCommissionTitleTextView.Text = MobileStrings.UnrealizedPartnerCommission;
		GrossRealizedPnLTitleTextView.Text = MobileStrings.GrossUnrealized_Abbreviated;
		NetRealizedPnLTitleTextView.Text = MobileStrings.NetUnrealized_Abbreviated;
	}

	protected override void CreateBindings(BindingDescriptionSet<CIdPositionDetailsUnrealizedPnLCardView, ICIdPositionDetailsUnrealizedPnLViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The mirroring commission row shows FollowerCommission, and the GrossRealized and
		// NetRealized value views show GrossProfit and NetProfit.
		bindingSet.BindText(UnrealizedSwapsValueTextView, vm => vm.Swap)
			.BindText(UnrealizedBrokerCommissionValueTextView, vm => vm.BrokerCommission)
			.BindText(UnrealizedMirroringCommissionValueTextView, vm => vm.FollowerCommission)
			.BindText(UnrealizedPartnerCommissionValueTextView, vm => vm.PartnerCommission)
			.BindText(GrossRealizedPnLValueTextView, vm => vm.GrossProfit)
			.BindText(NetRealizedPnLValueTextView, vm => vm.NetProfit)
			.BindText(UnrealizedSwapsTitleTextView, vm => vm.UnrealizedSwapsTitle);
	}

	private TextView CardTitleView => FindViewById<TextView>(Resource.Id.cardTitleView);
	private TextView UnrealizedSwapsTitleTextView => FindViewById<TextView>(Resource.Id.unrealizedSwapsTitleTextView);
	private TextView UnrealizedSwapsValueTextView => FindViewById<TextView>(Resource.Id.unrealizedSwapsValueTextView);
	/// <summary>
	/// These six lookups use ids ending in TextCiew, so the layout must declare the ids with
	/// exactly that spelling or the lookups will not find the views.
	/// </summary>
	private TextView UnrealizedBrokerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.unrealizedBrokerCommissionTitleTextCiew);
	private TextView UnrealizedBrokerCommissionValueTextView => FindViewById<TextView>(Resource.Id.unrealizedBrokerCommissionValueTextCiew);
	private TextView UnrealizedPartnerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.unrealizedPartnerCommissionTitleTextCiew);
	private TextView UnrealizedPartnerCommissionValueTextView => FindViewById<TextView>(Resource.Id.unrealizedPartnerCommissionValueTextCiew);
	private TextView UnrealizedMirroringCommissionTitleTextView => FindViewById<TextView>(Resource.Id.unrealizedMirroringCommissionTitleTextCiew);
	private TextView UnrealizedMirroringCommissionValueTextView => FindViewById<TextView>(Resource.Id.unrealizedMirroringCommissionValueTextCiew);
	private TextView GrossRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.grossRealizedPnLTitleTextView);
	private TextView GrossRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.grossRealizedPnLValueTextView);
	private TextView NetRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.netRealizedPnLTitleTextView);
	private TextView NetRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.netRealizedPnLValueTextView);
}
