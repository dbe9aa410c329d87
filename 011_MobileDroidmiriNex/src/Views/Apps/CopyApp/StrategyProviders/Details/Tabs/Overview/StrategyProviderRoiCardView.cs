/*
 * A card that switches between an ROI chart and an equity chart through two tab titles. It also
 * lists selectable statistic periods. The view model's Mode flows one way into CardMode, and each
 * change slides a shared underline to the matching tab. The underline manager is created when the
 * layout attaches to the window. A one-shot layout handler places the underline on the first tab
 * once real sizes exist. Chart visibility is bound directly to Mode, so the underline and the
 * visible chart follow the same value.
 */
namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using Controls;
using Extensions;
using Mobile.Droid.miriNex.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using static Mobile.LocalizedStrings.MobileStrings;

[global::Android.Runtime.Register("ctrader.StrategyProviderRoiCardView")]
public class StrategyProviderRoiCardView :
    BindableView<StrategyProviderRoiCardView, IStrategyProviderRoiCardViewModel>
{
    /// <summary>
    /// Last mode applied to the tabs. It is null until the first binding update, and it supplies
    /// the previous index for the underline animation.
    /// </summary>
    private RoiCardMode? _cardMode;

    private Controls.ViewPager.TabsLine.SelectedTabUnderline.SelectedTabUnderlineManager? _selectedTabUnderlineManager;

    public StrategyProviderRoiCardView(Context context)
        : base(context)
    {
    }

    public StrategyProviderRoiCardView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.copy_strategy_statistic_card_layout;

    [UsedImplicitly]
    public RoiCardMode? CardMode
    {
        get => _cardMode;
        set
        {
            // Repeated values are ignored so the underline is not re-animated.
            if (_cardMode == value)
            {
                return;
            }

            // The default enum value selects tab 0 and any other value selects tab 1. A null value
            // does not equal the default, so it also picks tab 1.
            var newTabIndex = value == default(RoiCardMode) ? 0 : 1;
            // Runs before the field is overwritten so the old mode can still be passed as the
            // previous index. A null old mode gives a null previous index.
            AnimateTabSelection(newTabIndex, (int?)_cardMode);

            _cardMode = value;
        }
    }

    private View RoiTabTitle => FindViewById<View>(Resource.Id.roiTabTitleView);

    private View EquityTabTitle => FindViewById<View>(Resource.Id.strategyStatsTabTitleView);

    private TextView RoiTabTitleTextView => FindViewById<TextView>(Resource.Id.roiTitleStrategyStatsTextView);

    private TextView EquityTabTitleTextView => FindViewById<TextView>(Resource.Id.strategyStatsTitleTextView);

    private RoiChart.RoiExtremumView RoiExtremumView => FindViewById<RoiChart.RoiExtremumView>(Resource.Id.roiExtremumView);

    private RoiChart.ExtendedRoiChart.ExtendedRoiChartView RoiChartView =>
        FindViewById<RoiChart.ExtendedRoiChart.ExtendedRoiChartView>(Resource.Id.roiChartView);

    private EquityChart.EquityChartView EquityChartView =>
        FindViewById<EquityChart.EquityChartView>(Resource.Id.equityChartView);

    private Controls.HorizontalItemsControl StatisticPeriodItemsControl =>
        FindViewById<Controls.HorizontalItemsControl>(Resource.Id.statisticPeriodsRecyclerView);

    private LinearLayout TabsLinearLayout =>
        FindViewById<LinearLayout>(Resource.Id.strategyStatsCardTabsLinearLayout);

    private View SelectedTabUnderlineView => FindViewById<View>(Resource.Id.strategyStatsCardTabUnderlineView);

    /// <summary>
    /// Removes itself first, so the underline is placed on tab 0 only at the first layout change
    /// after OnLayoutReady.
    /// </summary>
    private void OnLayoutChange(object? sender, LayoutChangeEventArgs e)
    {
        LayoutChange -= OnLayoutChange;
        _selectedTabUnderlineManager?.MoveTo(0, 0);
    }

    protected override void OnLayoutReady()
    {
        base.OnLayoutReady();

        // Every period item is created as a CopyHorizontalStatisticPeriodItemsView. Its data
        // context is the item cast to IRoiPeriodViewModel.
        StatisticPeriodItemsControl.SetViewFactory(
            (viewModel, context) => new CopyHorizontalStatisticPeriodItemsView(context)
            {
                DataContext = viewModel.CastTo<IRoiPeriodViewModel>()
            });

        LayoutChange += OnLayoutChange;
    }

    protected override void ApplyStyles()
    {
        base.ApplyStyles();

        // The underline color comes from the theme's colorPrimaryAccent attribute rather than a
        // fixed color.
        SelectedTabUnderlineView.SetBackgroundColor(this.GetMaterialColor(Resource.Attribute.colorPrimaryAccent));
    }

    protected override void CreateBindings(BindingDescriptionSet<StrategyProviderRoiCardView,
        IStrategyProviderRoiCardViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindProperty(StatisticPeriodItemsControl,
            v => v.ItemsSource,
            vm => vm.StatisticPeriodsList);

        bindingSet.BindDataContext(RoiExtremumView, vm => vm.RoiChartViewModel.ExtremumViewModel);
        bindingSet.BindDataContext(RoiChartView, vm => vm.RoiChartViewModel);
        bindingSet.BindDataContext(EquityChartView, vm => vm.EquityChartWithAxesViewModel);

        // OneWay means Mode drives CardMode, which in turn moves the underline. The view never
        // writes the mode back.
        bindingSet.BindProperty(this, v => v.CardMode, vm => vm.Mode, BindingMode.OneWay);

        bindingSet.BindClick(RoiTabTitle, vm => vm.SelectRoiCommand);
        bindingSet.BindClick(EquityTabTitle, vm => vm.SelectEquityCommand);

        // The ROI chart and its extremum view show only for TileRoi, and the equity chart only for
        // TileEquity, so each mode shows one chart.
        bindingSet.BindVisibility(RoiChartView,
            vm => vm.Mode,
            mode => mode == RoiCardMode.TileRoi);

        bindingSet.BindVisibility(RoiExtremumView,
            vm => vm.Mode,
            mode => mode == RoiCardMode.TileRoi);

        bindingSet.BindVisibility(EquityChartView,
            vm => vm.Mode,
            mode => mode == RoiCardMode.TileEquity);
    }

    protected override void OnLayoutAttachedToWindow()
    {
        base.OnLayoutAttachedToWindow();

        // Created once and kept across later attaches, because ??= skips creation when a manager
        // already exists.
        _selectedTabUnderlineManager ??=
            new Controls.ViewPager.TabsLine.SelectedTabUnderline.SelectedTabUnderlineManager(TabsLinearLayout, SelectedTabUnderlineView);
    }

    protected override void Localize()
    {
        base.Localize();

        RoiTabTitleTextView.Text = ROI_Percent;
        EquityTabTitleTextView.Text = Equity;
    }

    private void AnimateTabSelection(int newTabIndex, int? previousTabIndex)
    {
        // Does nothing until the manager exists. Mode changes that arrive before the first attach
        // are therefore not animated.
        _selectedTabUnderlineManager?.MoveTo(newTabIndex, previousTabIndex);
    }
}
