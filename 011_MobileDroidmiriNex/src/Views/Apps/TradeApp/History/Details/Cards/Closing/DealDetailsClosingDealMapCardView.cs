/*
 * Shows a closed deal as a card: summary figures, a price chart with its time axis and balloons,
 * and a share button, all driven by a bound view model. Each child view property calls
 * FindViewById on every read instead of caching the view. CreateBindings first gives the chart its
 * axis view, then binds text, colours and chart data; ApplyStyles and Localize fill in fixed icons
 * and labels. The share click handler is added when the layout is attached to the window and
 * removed when it is detached.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application;
using Common.Domain.Traders;
using Common.Domain.User;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Sharing;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    /// <summary>
    /// The Register attribute exposes the class to Java under this name, so layout XML can use the
    /// view by that name.
    /// </summary>
    [Register("ctrader.DealDetailsClosingDealMapCardView")]
    public class DealDetailsClosingDealMapCardView : BindableView<DealDetailsClosingDealMapCardView, IDealDetailsClosingDealMapCardViewModel>
    {
        /// <summary>
        /// The optional attribute set lets the view be built both from code and from layout
        /// inflation.
        /// </summary>
        public DealDetailsClosingDealMapCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        { }

        /// <summary>
        /// These lookups run on every access and return null if the inflated layout has no view
        /// with the id.
        /// </summary>
        private TextView SymbolNameLabel =>
            FindViewById<TextView>(Resource.Id.dealDetailsSymbolNameLabel);

        private ImageButton ShareButton =>
            FindViewById<ImageButton>(Resource.Id.shareButton);

        private View TitleBackgroundView =>
            FindViewById<View>(Resource.Id.titleBackgroundView);

        private TextView SymbolDescriptionLabel =>
            FindViewById<TextView>(Resource.Id.dealDetailsSymbolDescriptionLabel);

        /// <summary>
        /// Each of these row views has ValueLabel, CurrencyLabel, DescriptionLabel and
        /// IconImageView parts, which the bindings, ApplyStyles and Localize fill separately.
        /// </summary>
        private DealDetailsOneParameterWithIconView NetPnl =>
            FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.dealDetailsNetPnl);

        private DealDetailsOneParameterWithIconView Pips =>
            FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.dealDetailsPips);

        private DealDetailsOneParameterWithIconView Duration =>
            FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.dealDetailsDuration);

        private DealDetailsOneParameterWithIconView Fees =>
            FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.dealDetailsFees);

        private DealDetailsOneParameterWithIconView TradingDirection =>
            FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.dealDetailsTradingDirection);

        private DealDetailsOneParameterWithIconView Volume =>
            FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.dealDetailsVolume);

        private Google.Android.Material.Card.MaterialCardView MaterialCardView =>
            FindViewById<Google.Android.Material.Card.MaterialCardView>(Resource.Id.materialCardView);

        private ClosingDealChart Chart =>
            FindViewById<ClosingDealChart>(Resource.Id.closingDealChart);

        private ClosingDealChartBalloons ClosingDealChartBalloons =>
            FindViewById<ClosingDealChartBalloons>(Resource.Id.closingDealChartBalloons);

        private ClosingDealDateTimeLineView ChartXAxis =>
            FindViewById<ClosingDealDateTimeLineView>(Resource.Id.chartXAxis);

        private TextView TimeFrame =>
            FindViewById<TextView>(Resource.Id.timeFrame);

        private TextView DealMapChartTooltip =>
            FindViewById<TextView>(Resource.Id.chartTooltipLabel);

        protected override int LayoutId => Resource.Layout.DealDetailsClosingDealMapCardView;

        protected override void CreateBindings(BindingDescriptionSet<DealDetailsClosingDealMapCardView, IDealDetailsClosingDealMapCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // This must come before the bindings below that target Chart.XAxis, because those
            // calls read the property as an argument when they are declared and would otherwise
            // receive a null target.
            Chart.XAxis = ChartXAxis;

            // IsNetPnlPositive and IsPipsPositive pick the value colours through a converter built
            // with the row view. TradeSide drives the title background, the title text and share
            // button colours, the card stroke and the direction icon. ViewPort and
            // DateTimeTransformationCalculator go to both the chart and its x axis, so both work
            // from the same values.
            bindingSet
                .BindText(SymbolNameLabel, vm => vm.SymbolName)
                .BindText(SymbolDescriptionLabel, vm => vm.SymbolDescription)
                .BindText(NetPnl.ValueLabel, vm => vm.NetPnl)
                .BindText(NetPnl.CurrencyLabel, vm => vm.NetPnlCurrency)
                .BindTextColor(NetPnl.ValueLabel, vm => vm.IsNetPnlPositive, new BoolToPositiveOrNegativeColorConverter(NetPnl))
                .BindText(Pips.ValueLabel, vm => vm.Pips)
                .BindTextColor(Pips.ValueLabel, vm => vm.IsPipsPositive, new BoolToPositiveOrNegativeColorConverter(Pips))
                .BindText(Duration.ValueLabel, vm => vm.Duration)
                .BindText(Fees.ValueLabel, vm => vm.Fees)
                .BindText(Fees.CurrencyLabel, vm => vm.FeesCurrency)
                .BindText(TradingDirection.ValueLabel, vm => vm.TradingDirection)
                .BindText(Volume.ValueLabel, vm => vm.Volume)
                .BindText(Volume.DescriptionLabel, vm => vm.VolumeDisplayName)
                .BindText(Volume.CurrencyLabel, vm => vm.VolumeUnit)
                .BindProperty(Chart, v => v.IsDataLoaded, vm => vm.ChartViewModel.IsDataLoaded)
                .BindProperty(Chart, v => v.IsDataLoaded, vm => vm.ChartViewModel.IsDataLoaded)
                .BindProperty(Chart, v => v.TrendBarsCount, vm => vm.ChartViewModel.TrendBarsCount)
                .BindProperty(Chart, v => v.MinMax, vm => vm.ChartViewModel.MinMax)
                .BindProperty(Chart.XAxis, v => v.ViewPort, vm => vm.ChartViewModel.ViewPort)
                .BindProperty(Chart.XAxis, v => v.DateTimeTransformationCalculator, vm => vm.ChartViewModel.DateTimeTransformationCalculator)
                .BindProperty(Chart, v => v.TimeFrame, vm => vm.ChartViewModel.TimeFrame)
                .BindProperty(Chart, v => v.ViewPort, vm => vm.ChartViewModel.ViewPort)
                .BindProperty(Chart, v => v.UIThreadDataManager, vm => vm.ChartViewModel.UIThreadDataManager)
                .BindProperty(Chart, v => v.UserTimeOffsetService, vm => vm.ChartViewModel.UserTimeOffsetService)
                .BindProperty(Chart, v => v.DateTimeTransformationCalculator, vm => vm.ChartViewModel.DateTimeTransformationCalculator)
                .BindProperty(Chart, v => v.Points, vm => vm.ChartViewModel.Points)
                .BindProperty(Chart, v => v.DealHasProfit, vm => vm.ChartViewModel.DealHasProfit)
                .BindImageResourceFromId(TradingDirection.IconImageView, vm => vm.TradeSide, TradeSideToDealImageIdConverter.Instance)
                .BindOneWay(TitleBackgroundView, (View v, TradeSide value) =>
                    v.SetBackgroundColor(v.GetMaterialColor(value.ToColorPositiveOrNegativeId())), vm => vm.TradeSide)
                .BindOneWay(SymbolNameLabel, new Action<TextView, TradeSide>(SetOnPositiveContainerOrNegativeContainerColor), vm => vm.TradeSide)
                .BindOneWay(SymbolDescriptionLabel, new Action<TextView, TradeSide>(SetOnPositiveContainerOrNegativeContainerColor), vm => vm.TradeSide)
                .BindOneWay(ShareButton, new Action<ImageButton, TradeSide>(SetOnPositiveContainerOrNegativeContainerColor), vm => vm.TradeSide)
                .BindOneWay(MaterialCardView, (Google.Android.Material.Card.MaterialCardView v, TradeSide tradeSide) =>
                    v.SetStrokeColor(ColorStateList.ValueOf(tradeSide.ToColor(v))), vm => vm.TradeSide)
                .BindText(TimeFrame, vm => vm.ChartViewModel.TimeFrameDisplayName);
        }

        /// <summary>
        /// Takes the text colour from the trade side's "on" colour id, while the title background
        /// binding uses the plain positive or negative colour id.
        /// </summary>
        private static void SetOnPositiveContainerOrNegativeContainerColor(TextView view, TradeSide tradeSide) =>
            view.SetTextColor(view.GetMaterialColor(tradeSide.ToColorOnPositiveOrNegativeId()));

        /// <summary>
        /// The ImageButton overload tints the icon with the same colour. The explicit
        /// Action&lt;ImageButton, TradeSide&gt; in the binding selects this overload.
        /// </summary>
        private static void SetOnPositiveContainerOrNegativeContainerColor(ImageButton view, TradeSide tradeSide) =>
            view.SetTint(view.GetMaterialColor(tradeSide.ToColorOnPositiveOrNegativeId()));

        /// <summary>
        /// Sets the fixed icons for five rows. The direction row has no fixed icon because its icon
        /// is bound to TradeSide.
        /// </summary>
        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            NetPnl.IconImageView.SetImageDrawableById(Resource.Drawable.ic_pc_collected);
            Duration.IconImageView.SetImageDrawableById(Resource.Drawable.ic_clock);
            Fees.IconImageView.SetImageDrawableById(Resource.Drawable.ic_money_bag);
            Volume.IconImageView.SetImageDrawableById(Resource.Drawable.ic_three_coins);
            Pips.IconImageView.SetImageDrawableById(Resource.Drawable.ic_pips);
        }

        protected override void Localize()
        {
            base.Localize();

            // Volume gets no text here because its description label is bound to
            // VolumeDisplayName.
            NetPnl.DescriptionLabel.Text = MobileStrings.NetPL;
            Pips.DescriptionLabel.Text = MobileStrings.PipsAsObjective;
            Duration.DescriptionLabel.Text = MobileStrings.Duration;
            Fees.DescriptionLabel.Text = MobileStrings.Fees;
            TradingDirection.DescriptionLabel.Text = MobileStrings.Direction;
            DealMapChartTooltip.Text = MobileStrings.DealMapChartTooltip;
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // Pairing this line with the removal in OnLayoutDetachedFromWindow keeps one handler
            // per attach cycle.
            ShareButton.Click += OnShareButtonClick;
            // The balloons view is given to the chart here, when the layout is attached, and not
            // through a binding.
            Chart.ClosingDealChartBalloons = ClosingDealChartBalloons;
        }

        /// <summary>
        /// Without a context or a bound view model there is nothing to share, so the click does
        /// nothing. Otherwise the share service is resolved on each click and receives the context
        /// and the view model itself.
        /// </summary>
        private async void OnShareButtonClick(object sender, EventArgs e)
        {
            if (Context is null || DataContext is null)
            {
                return;
            }

            var shareDealService = Resolver.Instance.Resolve<IDroidShareDealService>();
            await shareDealService.ShareDeal(Context, DataContext);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();

            // Undoes the subscription made on attach. The chart keeps its balloons reference.
            ShareButton.Click -= OnShareButtonClick;
        }
    }
}
