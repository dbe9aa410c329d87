/*
 * Shows a strategy provider's main details card: deposit currency, leverage, minimum investment,
 * and the performance, management and volume fees. All of these values are read from the view
 * model's MainDetailsViewModel. CreateBindings ties each value field to a view-model property,
 * some through a format string, and Localize fills the static captions and unit labels from
 * MobileStrings. Every widget is found by id in the layout named by LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

/// <summary>
/// Register exposes the type to Android under this Java name, so layout XML can declare the card by
/// that name.
/// </summary>
[Register("mirinex.StrategyProviderDetailsCardView")]
public class StrategyProviderDetailsCardView : BindableView<StrategyProviderDetailsCardView, IStrategyProviderDetailsCardViewModel>
{
	/// <summary>
	/// Layout resource that holds every id the view properties below look up; each FindViewById
	/// call needs its id to be present in this layout.
	/// </summary>
	protected override int LayoutId => Resource.Layout.strategy_provider_details_main_card_detail_control;

	/// <summary>
	/// Constructor for creating the view from code; it passes a null attribute set to the base.
	/// </summary>
	public StrategyProviderDetailsCardView(Context context)
		: base(context, null)
	{
	}

	/// <summary>
	/// Constructor used when the view is inflated from XML together with its attributes.
	/// </summary>
	public StrategyProviderDetailsCardView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet)
	{
	}

	protected override void CreateBindings(BindingDescriptionSet<StrategyProviderDetailsCardView, IStrategyProviderDetailsCardViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// Leverage goes through LeverageFormat, so 500 shows as 1:500, and 1000 shows as 1:1,000
		// in a culture that groups with commas. Both fee percentages use the custom format
		// {0:0.00%}, which multiplies by 100, so 0.025 shows as 2.50%. The unit labels and the
		// volume-fee currency code take their visibility from whether the matching fee value is
		// null, through NullToGoneNotNullToVisibleConverter. As a result the USD code from
		// UsdCurrencyCode is shown or hidden together with the per-mil label.
		bindingSet
			.BindText(DepositCurrency, vm => vm.MainDetailsViewModel.DepositCurrency)
			.BindText(Leverage, vm => vm.MainDetailsViewModel.Leverage, StringFormatConverter.Instance, LeverageFormat)
			.BindText(MinInvestment, vm => vm.MainDetailsViewModel.MinInvestment)
			.BindText(MinInvestmentCurrency, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)
			.BindText(PerformanceFee, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent, StringFormatConverter.Instance, "{0:0.00%}")
			.BindText(ManagementFee, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, StringFormatConverter.Instance, "{0:0.00%}")
			.BindVisibility(ManagementFeeUnitLabel, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, NullToGoneNotNullToVisibleConverter.Instance)
			.BindText(VolumeFee, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted)
			.BindText(VolumeFeeCurrency, vm => vm.UsdCurrencyCode)
			.BindVisibility(VolumeFeeUnitLabel, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, NullToGoneNotNullToVisibleConverter.Instance)
			.BindVisibility(VolumeFeeCurrency, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, NullToGoneNotNullToVisibleConverter.Instance);
	}

	protected override void Localize()
	{
		base.Localize();

		// Captions are plain text from MobileStrings and are not bound, so they do not follow
		// changes in the view model.
		CardLabel.Text = MobileStrings.Copy_StrategyDetails;
		DepositCurrencyLabel.Text = MobileStrings.Currency;
		LeverageLabel.Text = MobileStrings.Leverage;
		MinInvestmentLabel.Text = MobileStrings.Copy_MinimumInvestment;
		PerformanceFeeLabel.Text = MobileStrings.PerformanceFee;
		ManagementFeeLabel.Text = MobileStrings.ManagementFee;
		VolumeFeeLabel.Text = MobileStrings.VolumeFeeShort;
		// The unit labels get their text here, but their visibility comes from the bindings in
		// CreateBindings.
		ManagementFeeUnitLabel.Text = MobileStrings.PerAnnum;
		VolumeFeeUnitLabel.Text = MobileStrings.PerMil;
	}

	/// <summary>
	/// Each of these properties calls FindViewById on every access instead of caching the widget.
	/// </summary>
	private TextView CardLabel => FindViewById<TextView>(Resource.Id.cardLabel);

	private TextView DepositCurrencyLabel => FindViewById<TextView>(Resource.Id.depositCurrencyLabel);
	private TextView DepositCurrency => FindViewById<TextView>(Resource.Id.depositCurrency);

	private TextView LeverageLabel => FindViewById<TextView>(Resource.Id.leverageLabel);
	private TextView Leverage => FindViewById<TextView>(Resource.Id.leverage);

	private TextView MinInvestmentLabel => FindViewById<TextView>(Resource.Id.minInvestmentLabel);
	private TextView MinInvestment => FindViewById<TextView>(Resource.Id.minInvestment);
	private TextView MinInvestmentCurrency => FindViewById<TextView>(Resource.Id.minInvestmentCurrency);

	private TextView PerformanceFeeLabel => FindViewById<TextView>(Resource.Id.performanceFeeLabel);
	private TextView PerformanceFee => FindViewById<TextView>(Resource.Id.performanceFee);

	private TextView ManagementFeeLabel => FindViewById<TextView>(Resource.Id.managementFeeLabel);
	private TextView ManagementFeeUnitLabel => FindViewById<TextView>(Resource.Id.managementFeeUnitLabel);
	private TextView ManagementFee => FindViewById<TextView>(Resource.Id.managementFee);

	private TextView VolumeFeeLabel => FindViewById<TextView>(Resource.Id.volumeFeeLabel);
	private TextView VolumeFeeUnitLabel => FindViewById<TextView>(Resource.Id.volumeFeeUnitLabel);
	private TextView VolumeFee => FindViewById<TextView>(Resource.Id.volumeFee);
	private TextView VolumeFeeCurrency => FindViewById<TextView>(Resource.Id.volumeFeeCurrency);

	/// <summary>
	/// Composite format for leverage: N0 rounds to a whole number with group separators, giving a
	/// ratio such as 1:200.
	/// </summary>
	private const string LeverageFormat = "1:{0:N0}";
}
