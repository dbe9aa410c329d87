/*
 * Keeps a watchlist row with a spark chart in sync with its view model as the RecyclerView rebinds
 * the row to other symbols. When the data context changes, the old view model is unsubscribed and
 * the new one subscribed through the main-thread dispatcher. The name, trade state and chart are
 * refreshed at once, and every other field is refreshed through queued UI-thread work.
 * Property-change events from the symbol and chart view models are mapped to single-field updates.
 * Each update passes through ScheduleForUIThread, which drops the work if the row has been rebound
 * in the meantime. Buy and sell button colours and text styles come from the last up or down trend
 * seen and the cached trade-enabled flag.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;
using Common.Domain.Symbols.Trend;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Chart;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Android.Content.Res;
using Android.Text;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Card;
using Google.Android.Material.Chip;
using Java.Lang;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using DispatcherPriority = Core.Framework.Extension.Threading.DispatcherPriority;
using Exception = System.Exception;
using String = System.String;
using Object = Java.Lang.Object;
using Color = Android.Graphics.Color;
using IMvxBindingContext = Core.Binding.BindingContext.IMvxBindingContext;
using View = Android.Views.View;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class WatchlistItemWithSparkChartRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistSymbolWithSparkChartViewModel>
{
    /// <summary>
    /// Backing fields for the view lookups below. Each one is filled by ??= on first access, so
    /// FindViewById runs once per holder.
    /// </summary>
    private MaterialButton? _buyButton;
    private TextView? _buyButtonFirstLineTextView;
    private TextView? _buyButtonSecondLineTextView;
    /// <summary>
    /// Theme colours are resolved once in InitColorsIfRequired and reused for every button
    /// background.
    /// </summary>
    private ColorStateList? _colorOnSurfaceVariant;
    private TextView? _dailyDeviationTextView;
    /// <summary>
    /// Snapshot of IsTradeEnabled taken in UpdatePrimaryProperties. The appearance methods read
    /// this field, not the view model, so direction updates keep the last enabled state.
    /// </summary>
    private bool _isTradeButtonEnabled;
    private ColorStateList? _negativeAccentColor;
    private TextView? _noDataTextView;
    private TextView? _positionCountTextView;
    private ColorStateList? _positiveAccentColor;
    /// <summary>
    /// Both flags are set when the status image and deviation text are first revealed after a
    /// rebind. HideDetails clears them so the next update shows the views again.
    /// </summary>
    private bool _priceDeviationInPercentageShown;
    private MaterialButton? _sellButton;
    private TextView? _sellButtonFirstLineTextView;
    private TextView? _sellButtonSecondLineTextView;
    private SparkChartCanvasView? _sparkChartCanvasView;
    private ImageView? _statusImageView;
    private TextView? _symbolNameTextView;
    private bool _symbolStatusShown;
    /// <summary>
    /// Last up or down trend applied to each button. NoTrend updates never overwrite it, and it is
    /// reset to NoTrend when the data context changes.
    /// </summary>
    private TrendDirection _askDirection = TrendDirection.NoTrend;
    private TrendDirection _bidDirection = TrendDirection.NoTrend;
    /// <summary>
    /// The main-thread dispatcher is used only to subscribe and unsubscribe. All view changes go
    /// through the UI-thread dispatcher.
    /// </summary>
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;

    public WatchlistItemWithSparkChartRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
        _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
        
        context.DataContextChanged += OnDataContextChangedInUIThread;
        
        if (CurrentViewModel != null)
        {
            ScheduleForUIThread(CurrentViewModel, delegate
            {
                UpdatePrimaryProperties();
                ScheduleUpdateSecondaryProperties();
            });
        }

        // Click handlers are added once per holder. They read CurrentViewModel at click time, so
        // they follow rebinding without being re-added.
        SubscribeToButtonsClicks();
    }

    protected override void Localize(View view)
    {
        base.Localize(view);
        NoDataTextView.Text = "No Data";

        SellButtonFirstLineTextView.Text = MobileStrings.Sell;

        BuyButtonFirstLineTextView.Text = MobileStrings.Buy;
    }

    private TextView SymbolNameTextView
    {
        get { return _symbolNameTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_symbol_name_text_view); }
    }

    private TextView PositionCountTextView
    {
        get { return _positionCountTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_positions_count_text_view); }
    }

    private ImageView StatusImageView
    {
        get { return _statusImageView ??= this.FindViewById<ImageView>(Resource.Id.watchlist_item_with_spark_chart_status_image_view); }
    }

    private SparkChartCanvasView SparkChartCanvasView
    {
        get { return _sparkChartCanvasView ??= this.FindViewById<SparkChartCanvasView>(Resource.Id.watchlist_item_with_spark_chart_chart); }
    }

    private TextView DailyDeviationTextView
    {
        get { return _dailyDeviationTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_deviation_text_view); }
    }

    private TextView NoDataTextView
    {
        get { return _noDataTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_no_data_text_view); }
    }

    private MaterialButton SellButton
    {
        get { return _sellButton ??= this.FindViewById<MaterialButton>(Resource.Id.watchlist_item_with_spark_chart_sell_button); }
    }

    private TextView SellButtonFirstLineTextView
    {
        get { return _sellButtonFirstLineTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_sell_button_first_line_text_view); }
    }

    private TextView SellButtonSecondLineTextView
    {
        get { return _sellButtonSecondLineTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_sell_button_second_line_text_view); }
    }

    private MaterialButton BuyButton
    {
        get { return _buyButton ??= this.FindViewById<MaterialButton>(Resource.Id.watchlist_item_with_spark_chart_buy_button); }
    }

    private TextView BuyButtonFirstLineTextView
    {
        get { return _buyButtonFirstLineTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_buy_button_first_line_text_view); }
    }

    private TextView BuyButtonSecondLineTextView
    {
        get { return _buyButtonSecondLineTextView ??= this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_buy_button_second_line_text_view); }
    }

    /// <summary>
    /// Unlike the fields above, these three views are looked up on every access.
    /// </summary>
    private TextView HighTextView
    {
        get { return this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_high_value_text_view); }
    }

    private TextView SpreadTextView
    {
        get { return this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_spread_value_text_view); }
    }

    private TextView LowTextView
    {
        get { return this.FindViewById<TextView>(Resource.Id.watchlist_item_with_spark_chart_low_value_text_view); }
    }

    private IWatchlistSymbolWithSparkChartViewModel? CurrentViewModel { get; set; }

    /// <summary>
    /// Queues the action at Low priority with no cancellation. When it runs, it is skipped unless
    /// the row is still bound to sender. For example, if a price update is queued for symbol A and
    /// the row is rebound to B before it runs, the update is dropped, so B's row never shows A's
    /// price.
    /// </summary>
    private void ScheduleForUIThread(IWatchlistSymbolWithSparkChartViewModel sender, Action action)
    {
        _uiThreadDispatcher.ExecuteAsync(delegate
        {
            if (CurrentViewModel != sender || CurrentViewModel == null) return;

            action();
        }, DispatcherPriority.Low, CancellationToken.None);
    }

    private void OnDataContextChangedInUIThread(object? sender, EventArgs e)
    {
        if (CurrentViewModel != null)
        {
            // The old view model is captured in a local because CurrentViewModel is overwritten
            // below, before the queued unsubscribe runs.
            var previousViewModel = CurrentViewModel;
            _mainThreadDispatcher.ExecuteAsync(delegate { UnsubscribeInMainThread(previousViewModel); }, DispatcherPriority.Background,
                CancellationToken.None);
            // Hides the status image and deviation text so the previous symbol's values are not
            // shown until the new view model's updates reveal them again.
            HideDetails();
        }

        // A null DataContext becomes a null view model and leads to the early return after the
        // reset. A non-null context of another type makes this cast throw.
        var newViewModel = (IWatchlistSymbolWithSparkChartViewModel)DataContext!;
        CurrentViewModel = newViewModel;
        // Resetting the stored trends lets the new symbol's first up or down trend apply even if
        // it matches the previous symbol's.
        _askDirection = TrendDirection.NoTrend;
        _bidDirection = TrendDirection.NoTrend;

        if (CurrentViewModel == null)
        {
            return;
        }

        // Subscribing is queued on the main thread. SubscribeInMainThread then queues the full
        // field refresh.
        _mainThreadDispatcher.ExecuteAsync(delegate { SubscribeInMainThread(newViewModel); }, DispatcherPriority.Background,
            CancellationToken.None);

       // The name, trade state and chart are drawn immediately, so the row is not blank while the
       // queued updates wait.
       UpdatePrimaryProperties();
    }

    /// <summary>
    /// The refreshes scheduled here use CurrentViewModel at this moment, not viewModel. If the row
    /// has since been rebound, they target the newer binding, and ScheduleForUIThread's check
    /// filters out stale work.
    /// </summary>
    private void SubscribeInMainThread(IWatchlistSymbolWithSparkChartViewModel viewModel)
    {
        viewModel.PropertyChanged += OnDataContextPropertyChanged;
        viewModel.ChartViewModel.PropertyChanged += OnChartViewModelPropertyChanged;
        ScheduleUpdatePrimaryProperties();
        ScheduleUpdateSecondaryProperties();
    }

    /// <summary>
    /// Only points, data availability and direction are handled; other chart property names are
    /// ignored. The binding that is current when the event fires becomes the sender checked later
    /// on the UI thread.
    /// </summary>
    private void OnChartViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        ScheduleForUIThread(CurrentViewModel!, delegate
        {
            switch (e.PropertyName)
            {
                case nameof(ISparkChartViewModel.Points):
                    OnChartPointsUpdated();
                    break;
                case nameof(ISparkChartViewModel.HasData):
                    OnHasDataUpdated();
                    break;
                case nameof(ISparkChartViewModel.DirectionType):
                    OnChartDirectionTypeUpdated();
                    break;
            }
        });
    }

    private void OnHasDataUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        // Invisible rather than Gone keeps the placeholder's layout space, so the row does not
        // reflow when data arrives.
        NoDataTextView.Visibility = CurrentViewModel.ChartViewModel.HasData
           ? ViewStates.Invisible
           : ViewStates.Visible;
    }

    private void OnChartDirectionTypeUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        SparkChartCanvasView.DirectionType = CurrentViewModel.ChartViewModel.DirectionType;
    }

    private void OnAskUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        
        SetBuyButtonShowDetails(true);
        ISpannable priceSpan = QuoteToFormattedStringConverter.Instance.Convert(CurrentViewModel?.Ask);
        BuyButtonSecondLineTextView.SetText(priceSpan, TextView.BufferType.Spannable);
    }

    /// <summary>
    /// Invisible keeps the button's height fixed while the price line is hidden.
    /// </summary>
    private void SetBuyButtonShowDetails(bool show)
    {
        BuyButtonSecondLineTextView.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
    }

    private void SetSellButtonShowDetails(bool show)
    {
        SellButtonSecondLineTextView.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
    }

    private void OnBidUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        
        SetSellButtonShowDetails(true);
        ISpannable priceSpan = QuoteToFormattedStringConverter.Instance.Convert(CurrentViewModel?.Bid);
        SellButtonSecondLineTextView.SetText(priceSpan, TextView.BufferType.Spannable);
    }

    private void OnChartPointsUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        SparkChartCanvasView.Points = CurrentViewModel.ChartViewModel.Points;
    }

    private void UpdateChartProperties()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        var chartViewModel = CurrentViewModel.ChartViewModel;

        NoDataTextView.Visibility = chartViewModel.HasData
            ? ViewStates.Invisible : ViewStates.Visible;

        SparkChartCanvasView.DirectionType = chartViewModel.DirectionType;
        SparkChartCanvasView.Points = chartViewModel.Points;
    }

    private void UnsubscribeInMainThread(IWatchlistSymbolWithSparkChartViewModel viewModel)
    {
        viewModel.PropertyChanged -= OnDataContextPropertyChanged;
        viewModel.ChartViewModel.PropertyChanged -= OnChartViewModelPropertyChanged;
        
    }

    /// <summary>
    /// Maps each property name to the update for that field. Spread, High and Low all refresh the
    /// same three labels. A null or empty name means that every property changed, so it triggers a
    /// full primary and secondary refresh.
    /// </summary>
    private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        ScheduleForUIThread(CurrentViewModel!, delegate
        {
            switch (e.PropertyName)
            {
                case nameof(IWatchlistSymbolViewModelBase.SymbolState):
                    OnSymbolStatusUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.IsTradeEnabled):
                    OnIsTradeEnabledUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.Bid):
                    OnBidUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.Ask):
                    OnAskUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.BidDirection):
                    OnBidDirectionUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.AskDirection):
                    OnAskDirectionUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.PositionsCount):
                    OnPositionsCountUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.DailyDeviationText):
                    OnPriceDeviationInPercentageUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.Spread):
                case nameof(IWatchlistSymbolViewModelBase.High):
                case nameof(IWatchlistSymbolViewModelBase.Low):
                    OnSpreadUpdated();
                    break;
                case null:
                case "":
                    UpdatePrimaryProperties();
                    ScheduleUpdateSecondaryProperties();
                    break;
            }
        });
    }

    private void OnSpreadUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        
        LowTextView.Text = StringFormatConverter.ConvertStatic(_lowFormat, CurrentViewModel.Low);
        HighTextView.Text = StringFormatConverter.ConvertStatic(_highFormat, CurrentViewModel.High);
        SpreadTextView.Text = StringFormatConverter.ConvertStatic(_spreadFormat, CurrentViewModel.Spread);
    }

    private void OnIsTradeEnabledUpdated()
    {
        UpdatePrimaryProperties();
    }

    private void OnSymbolStatusUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        
        // Visibility is only set on the first status update after a rebind.
        if (!_symbolStatusShown)
        {
            _symbolStatusShown = true;
            StatusImageView.Visibility = ViewStates.Visible;
        }

        // The image and the symbol name colour are both derived from the same SymbolState.
        int statusImageId = SymbolStateToImageIdConverter.Convert(CurrentViewModel.SymbolState);
        StatusImageView.SetImageResource(statusImageId);

        Color symbolNameColor = SymbolStateToTextColorConverter.ConvertStatic(CurrentViewModel.SymbolState, SymbolNameTextView, null);
        SymbolNameTextView.SetTextColor(symbolNameColor);
    }

    /// <summary>
    /// Clearing the flags makes the next status and deviation updates set the views visible again.
    /// </summary>
    private void HideDetails()
    {
        StatusImageView.Visibility = ViewStates.Invisible;
        DailyDeviationTextView.Visibility = ViewStates.Invisible;

        _symbolStatusShown = false;
        _priceDeviationInPercentageShown = false;
    }

    /// <summary>
    /// Needs a bound view model: the dereference assumes CurrentViewModel is not null. The
    /// data-context handler calls this only after its null check, and queued callers run only while
    /// the row is still bound.
    /// </summary>
    private void UpdatePrimaryProperties()
    {
        SymbolNameTextView.Text = CurrentViewModel!.SymbolName;

        _isTradeButtonEnabled = CurrentViewModel.IsTradeEnabled;
        // Uses the stored trends. Right after a rebind these are NoTrend, so enabled buttons show
        // the positive colour until an up or down trend arrives.
        SetBuyControlsAppearance();
        SetSellControlsAppearance();

        UpdateChartProperties();
    }

    /// <summary>
    /// Each field is queued as its own Low-priority item, so each one checks the binding separately
    /// and can be dropped on its own.
    /// </summary>
    private void ScheduleUpdatePrimaryProperties()
    {
        ScheduleForUIThread(CurrentViewModel!, delegate { SymbolNameTextView.Text = CurrentViewModel!.SymbolName; });
        ScheduleForUIThread(CurrentViewModel!, OnBidDirectionUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnAskDirectionUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnChartPointsUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnAskUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnBidUpdated);
    }

    private void ScheduleUpdateSecondaryProperties()
    {
        ScheduleForUIThread(CurrentViewModel!, OnSymbolStatusUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnPositionsCountUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnPriceDeviationInPercentageUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnSpreadUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnHasDataUpdated);
        ScheduleForUIThread(CurrentViewModel!, OnChartDirectionTypeUpdated);
    }

    private void OnAskDirectionUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        var askDirection = CurrentViewModel.AskDirection;
        // Example: if the stored trend is Up and NoTrend arrives, nothing changes and the button
        // stays positive. If Down then arrives, it is stored and the stroke switches to the
        // negative colour.
        if (_askDirection == askDirection || askDirection == TrendDirection.NoTrend)
            return;
        _askDirection = askDirection;
        SetBuyControlsAppearance();
    }

    private void OnBidDirectionUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        var bidDirection = CurrentViewModel.BidDirection;
        if (_bidDirection == bidDirection || bidDirection == TrendDirection.NoTrend)
            return;
        _bidDirection = bidDirection;
        SetSellControlsAppearance();
    }

    private void SetBuyControlsAppearance()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        SetTradeButtonBackground(BuyButton, _askDirection, _isTradeButtonEnabled);
        SetTradeButtonTextAppearance(BuyButtonFirstLineTextView, _askDirection, _isTradeButtonEnabled);
        SetTradeButtonTextAppearance(BuyButtonSecondLineTextView, _askDirection, _isTradeButtonEnabled);
    }

    private void SetSellControlsAppearance()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        SetTradeButtonBackground(SellButton, _bidDirection, _isTradeButtonEnabled);
        SetTradeButtonTextAppearance(SellButtonFirstLineTextView, _bidDirection, _isTradeButtonEnabled);
        SetTradeButtonTextAppearance(SellButtonSecondLineTextView, _bidDirection, _isTradeButtonEnabled);
    }

    private void SetTradeButtonTextAppearance(TextView textView, TrendDirection? trendDirection, bool enabled)
    {
        var viewId = TrendDirectionToThemeConverter.Convert(trendDirection, enabled);

        textView.SetTextAppearanceCompat(ItemView.Context!, viewId);
    }

    /// <summary>
    /// Colours are resolved from the first view passed in and reused for every later button on this
    /// holder.
    /// </summary>
    private void InitColorsIfRequired(View view)
    {
        _positiveAccentColor ??= ColorStateList.ValueOf(view.GetMaterialColor(Resource.Attribute.positiveAccentColor));
        _negativeAccentColor ??= ColorStateList.ValueOf(view.GetMaterialColor(Resource.Attribute.negativeAccentColor));
        _colorOnSurfaceVariant ??= ColorStateList.ValueOf(view.GetMaterialColor(Resource.Attribute.colorOnSurfaceVariant));
    }

    /// <summary>
    /// Disabled buttons always use colorOnSurfaceVariant. Enabled buttons use the negative colour
    /// only for Down; Up and NoTrend both use the positive colour.
    /// </summary>
    private void SetTradeButtonBackground(MaterialButton tradeButton, TrendDirection? trendDirection, bool isEnabled)
    {
        InitColorsIfRequired(tradeButton);
        
        var color = isEnabled
            ? trendDirection == TrendDirection.Down
                ? _negativeAccentColor
                : _positiveAccentColor
            : _colorOnSurfaceVariant;
        
        tradeButton.StrokeColor = color;
    }

    private void OnPositionsCountUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        var positionsCount = CurrentViewModel.PositionsCount;

        PositionCountTextView.Text = positionsCount.ToString();

        // Example: 7 positions gives no padding, 12 gives the small dimension on both sides, and 0
        // hides the badge. Any count below 1 counts as one digit and is hidden.
        var isOnlyOneDigitLength = positionsCount < 10;
        var isVisible = positionsCount > 0;
        
        SetPositionsCountStyle(isOnlyOneDigitLength, isVisible);
    }
    
    private void SetPositionsCountStyle(bool isOnlyOneDigitLength, bool isVisible)
    {
        var paddingValue = isOnlyOneDigitLength
            ? 0
            : (int)ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.small);
        
        PositionCountTextView.SetPaddingRelative(paddingValue, 0, paddingValue, 0);
        // Gone removes the badge from the layout, unlike the Invisible used elsewhere in this row.
        PositionCountTextView.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
    }

    private void OnPriceDeviationInPercentageUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }
        if (!_priceDeviationInPercentageShown)
        {
            _priceDeviationInPercentageShown = true;
            DailyDeviationTextView.Visibility = ViewStates.Visible;
        }

        // The colour comes from the numeric percentage, while the text comes from the view model's
        // preformatted string.
        var deviationTextColor = DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPercentage, DailyDeviationTextView);
        DailyDeviationTextView.Text = CurrentViewModel.DailyDeviationText;
        DailyDeviationTextView.SetTextColor(deviationTextColor);
    }

    private void SubscribeToButtonsClicks()
    {
        BuyButton.Click += delegate { CurrentViewModel?.BuyCommand.Execute(); };
        SellButton.Click += delegate { CurrentViewModel?.SellCommand.Execute(); };
        ItemView.Click += delegate { CurrentViewModel?.ShowSymbolOverviewCommand.Execute(); };
        ItemView.LongClick += delegate { CurrentViewModel?.ShowPhoneFullScreenChartCommand.Execute(); };
        StatusImageView.Click += delegate { CurrentViewModel?.DescribeSymbolStateCommand.Execute(); };
    }

    /// <summary>
    /// The non-breaking space keeps each label letter on the same line as its value.
    /// </summary>
    private static readonly String _highFormat = "H:\u00A0{0}";

    private static readonly String _lowFormat = "L:\u00A0{0}";

    private static readonly String _spreadFormat = "S:\u00A0{0}";
}
