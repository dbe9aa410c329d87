/*
 * Base for watchlist symbol rows that fill their price details by hand rather than through
 * bindings: symbol name, deviation in percent and pips, high, low and a status icon. When the
 * binding context changes, the holder drops the old view model, hides the details, stores the new
 * one and shows its name at once. PropertyChanged subscriptions are added and removed through the
 * main-thread dispatcher, and view updates go through ScheduleForUIThread. That helper runs work
 * at low priority and discards it if the holder has since been bound to a different view model.
 * Subclasses extend ScheduleUpdateSecondaryProperties and OnIsIncludedIntoWatchlistUpdated.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Converters;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public abstract class WatchlistItemRecyclerViewHolderBase<TViewModel> : BaseRecyclerViewHolder<TViewModel> where TViewModel : class, IWatchlistSymbolViewModelBase
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    /// <summary>
    /// Each flag records whether its detail view has been made visible since the last HideDetails,
    /// so visibility is set once per binding rather than on every price update.
    /// </summary>
    private bool _highShown;
    private bool _lowShown;
    private bool _priceDeviationInPercentageShown;
    private bool _priceDeviationInPipsShown;
    private bool _symbolStatusShown;

    protected WatchlistItemRecyclerViewHolderBase(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
        _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
        // Every rebinding of the row arrives through this handler.
        context.DataContextChanged += OnDataContextChangedInUIThread;

        if (CurrentViewModel != null)
        {
            ScheduleForUIThread(CurrentViewModel, () =>
            {
                UpdatePrimaryProperties();
                ScheduleUpdateSecondaryProperties();
            });
        }

        SubscribeToButtons();
    }

    public TViewModel CurrentViewModel { get; private set; }

    /// <summary>
    /// Work still queued for the old item fails the sender check in ScheduleForUIThread once
    /// CurrentViewModel changes. HideDetails keeps old values off screen until the new item's
    /// values arrive. A null data context leaves the row cleared and unsubscribed.
    /// </summary>
    private void OnDataContextChangedInUIThread(object sender, EventArgs e)
    {
        if (CurrentViewModel != null)
        {
            // Kept in a local because the unsubscribe runs later, when CurrentViewModel may
            // already point to another item.
            TViewModel previousViewModel = CurrentViewModel;
            _mainThreadDispatcher.ExecuteAsync(() => UnsubscribeInMainThread(previousViewModel));
            HideDetails();
        }

        TViewModel newViewModel = (TViewModel)DataContext;
        CurrentViewModel = newViewModel;

        if (CurrentViewModel == null)
        {
            return;
        }

        _mainThreadDispatcher.ExecuteAsync(() => SubscribeInMainThread(newViewModel));
        // The name is set synchronously so a rebound row shows its symbol immediately; the other
        // details wait for the updates queued by SubscribeInMainThread.
        UpdatePrimaryProperties();
    }

    private void SubscribeInMainThread(TViewModel viewModel)
    {
        viewModel.PropertyChanged += OnDataContextPropertyChanged;
        // A full refresh is queued right after subscribing, so values that changed before the
        // handler was attached are still shown.
        ScheduleUpdatePrimaryProperties();
        ScheduleUpdateSecondaryProperties();
    }

    private void UnsubscribeInMainThread(TViewModel viewModel)
    {
        viewModel.PropertyChanged -= OnDataContextPropertyChanged;
    }

    private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // This uses CurrentViewModel at event time rather than sender. The queued action then
        // rereads that view model's values when it runs on the UI thread.
        ScheduleForUIThread(CurrentViewModel, () =>
        {
            switch (e.PropertyName)
            {
                case nameof(IWatchlistSymbolViewModelBase.High):
                    OnHighUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.Low):
                    OnLowUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.SymbolState):
                    OnSymbolStatusUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.SymbolPriceDeviationInPercentage):
                    OnPriceDeviationInPercentageUpdated();
                    break;
                case nameof(IWatchlistSymbolViewModelBase.SymbolPriceDeviationInPips):
                    OnPriceDeviationInPipsUpdated();
                    break;
            }

            // A null or empty property name matches no case above and means every property
            // changed, so the whole row is refreshed.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                UpdatePrimaryProperties();
                ScheduleUpdateSecondaryProperties();
            }
        });
    }

    private void HideDetails()
    {
        // Invisible keeps the views' layout space, so hiding details does not shift the rest of
        // the row.
        PriceDeviationInPipsTextView.Visibility = ViewStates.Invisible;
        PriceDeviationInPercentageTextView.Visibility = ViewStates.Invisible;
        HighTextView.Visibility = ViewStates.Invisible;
        LowTextView.Visibility = ViewStates.Invisible;
        StatusImageView.Visibility = ViewStates.Invisible;

        _priceDeviationInPercentageShown = false;
        _priceDeviationInPipsShown = false;
        _highShown = false;
        _lowShown = false;
        _symbolStatusShown = false;
    }

    private void UpdatePrimaryProperties()
    {
        SymbolNameTextView.Text = CurrentViewModel.SymbolName;
    }

    private void ScheduleUpdatePrimaryProperties()
    {
        ScheduleForUIThread(CurrentViewModel, () => SymbolNameTextView.Text = CurrentViewModel.SymbolName);
    }

    /// <summary>
    /// Each detail is queued as its own action, so each passes or fails the sender check on its
    /// own. An override that does not call base loses these refreshes.
    /// </summary>
    protected virtual void ScheduleUpdateSecondaryProperties()
    {
        ScheduleForUIThread(CurrentViewModel, OnPriceDeviationInPercentageUpdated);
        ScheduleForUIThread(CurrentViewModel, OnPriceDeviationInPipsUpdated);
        ScheduleForUIThread(CurrentViewModel, OnHighUpdated);
        ScheduleForUIThread(CurrentViewModel, OnLowUpdated);
        ScheduleForUIThread(CurrentViewModel, OnSymbolStatusUpdated);
        ScheduleForUIThread(CurrentViewModel, OnIsIncludedIntoWatchlistUpdated);
    }

    protected void ScheduleForUIThread(TViewModel sender, Action action)
    {
        _uiThreadDispatcher.ExecuteAsync(() =>
        {
            // Drops work queued for a view model the holder no longer shows. For example, a row is
            // rebound from item A to item B before A's update runs, so CurrentViewModel is B, the
            // sender is A, and the action is skipped. Work queued while the holder is unbound is
            // dropped too.
            if (CurrentViewModel != sender ||
                CurrentViewModel == null)
            {
                return;
            }

            action();
        }, DispatcherPriority.Low);
    }

    /// <summary>
    /// Empty hook, queued from ScheduleUpdateSecondaryProperties for subclasses to override.
    /// </summary>
    protected virtual void OnIsIncludedIntoWatchlistUpdated()
    {

    }

    #region Events Handling

    private void OnSymbolStatusUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }

        // Visibility is switched on only at the first update after HideDetails; later updates
        // change just the image and colors.
        if (!_symbolStatusShown)
        {
            _symbolStatusShown = true;
            StatusImageView.Visibility = ViewStates.Visible;
        }

        var imageResId = SymbolStateToImageIdConverter.Convert(CurrentViewModel.SymbolState);
        StatusImageView.SetImageResource(imageResId);

        // The same state color goes to the name, high and low texts, while the deviation texts get
        // their own change colors.
        Color color = SymbolStateToTextColorConverter.ConvertStatic(CurrentViewModel.SymbolState, StatusImageView, null);
        SymbolNameTextView.SetTextColor(color);
        HighTextView.SetTextColor(color);
        LowTextView.SetTextColor(color);
    }

    private void OnLowUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }

        if (!_lowShown)
        {
            _lowShown = true;
            LowTextView.Visibility = ViewStates.Visible;
        }

        // With Low 1.2345, the text is the localized low prefix, a colon, then 1.2345 as produced
        // by the default string conversion of Low.
        LowTextView.Text = $"{MobileStrings.WatchlistsTab_LowPrefix}:{CurrentViewModel.Low}";
    }

    private void OnHighUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }

        if (!_highShown)
        {
            _highShown = true;
            HighTextView.Visibility = ViewStates.Visible;
        }

        HighTextView.Text = $"{MobileStrings.WatchlistsTab_HighPrefix}:{CurrentViewModel.High}";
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
            PriceDeviationInPercentageTextView.Visibility = ViewStates.Visible;
        }

        // Color and text are derived separately: the color from SymbolPriceDeviationInPercentage
        // through DailyChangeToColorConverter, and the text from PriceDeviationInPercentage.
        Color changeColor = DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPercentage, PriceDeviationInPercentageTextView);
        PriceDeviationInPercentageTextView.Text = DailyChangePercentConverter.Convert(CurrentViewModel.PriceDeviationInPercentage);
        PriceDeviationInPercentageTextView.SetTextColor(changeColor);
    }

    private void OnPriceDeviationInPipsUpdated()
    {
        if (CurrentViewModel == null)
        {
            return;
        }

        if (!_priceDeviationInPipsShown)
        {
            _priceDeviationInPipsShown = true;
            PriceDeviationInPipsTextView.Visibility = ViewStates.Visible;
        }

        // Same pattern as the percentage text, using the pips values and DailyChangePipsConverter.
        Color changeColor = DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPips, PriceDeviationInPipsTextView);
        PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(CurrentViewModel.PriceDeviationInPips);
        PriceDeviationInPipsTextView.SetTextColor(changeColor);
    }

    #endregion

    #region UI Events

    private void SubscribeToButtons()
    {
        // CurrentViewModel is resolved at click time, so the click follows the row's current item
        // and an unbound row ignores it.
        StatusImageView.Click += (s, e) => CurrentViewModel?.DescribeSymbolStateCommand.Execute();
    }

    #endregion

    private TextView _symbolNameTextView;

    /// <summary>
    /// Each view is looked up once and cached, since these getters run on every price update.
    /// </summary>
    private TextView SymbolNameTextView => _symbolNameTextView ??= FindViewById<TextView>(Resource.Id.symbol_name_text);

    private TextView _priceDeviationInPercentageTextView;

    private TextView PriceDeviationInPercentageTextView => _priceDeviationInPercentageTextView ??=
        FindViewById<TextView>(Resource.Id.symbol_watchlist_item_change_percentage_text);

    private TextView _priceDeviationInPipsTextView;

    private TextView PriceDeviationInPipsTextView => _priceDeviationInPipsTextView ??=
        FindViewById<TextView>(Resource.Id.symbol_watchlist_item_change_in_pips_text);

    private TextView _highTextView;

    private TextView HighTextView => _highTextView ??= FindViewById<TextView>(Resource.Id.symbol_watchlist_item_high_value_text);

    private TextView _lowTextView;

    private TextView LowTextView => _lowTextView ??= FindViewById<TextView>(Resource.Id.symbol_watchlist_item_low_value_text);

    private ImageView _statusImageView;

    private ImageView StatusImageView => _statusImageView ??= FindViewById<ImageView>(Resource.Id.symbol_watchlist_item_status_bar);
}
