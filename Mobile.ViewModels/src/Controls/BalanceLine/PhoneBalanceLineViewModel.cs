/*
 * Holds a fixed cycle of five balance pages and the page view models that fill them.
 * SwitchToNextPageCommand moves an index forward and wraps it with modulo, then announces both
 * SelectedTabIndex and State, since both are read from that index. IsVisible has no backing field
 * and is computed on every read from two value sources. Each source's Invalidated event
 * re-announces IsVisible, so bound views re-read it whenever the settings flag or the keyboard
 * state changes.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The phone's balance strip: one page at a time, a tap shows the next one and the last tap
    /// returns to the first. On the main screen it shows while the general settings' "Show balance
    /// panel" is on and hides while the soft keyboard is shown; the main menu (drawn over the
    /// keyboard) always shows it.
    /// </summary>
    public class PhoneBalanceLineViewModel : NotifyPropertyChangedBase, IBalanceLineViewModel
    {
        /// <summary>
        /// State follows this order. Index 0 is Balance, so a new instance starts on the balance
        /// page. TabsCount is derived from the length, so a page added here joins the cycle with no
        /// other change.
        /// </summary>
        private static readonly BalanceLineState[] Pages =
        {
            BalanceLineState.Balance,
            BalanceLineState.BalanceInUsd,
            BalanceLineState.FreeMargin,
            BalanceLineState.TradingSessions,
            BalanceLineState.Bonuses
        };

        private readonly IKeyboardBasedHideBalanceLineValueSource _keyboardBasedHide;
        private readonly ShowStatusPanelValueSource _showStatusPanel;
        /// <summary>
        /// Written only by SwitchToNextPage, which keeps it within 0..Pages.Length-1, so the lookup
        /// in State cannot go out of range.
        /// </summary>
        private int _selectedTabIndex;

        public PhoneBalanceLineViewModel(
            IKeyboardBasedHideBalanceLineValueSource keyboardBasedHide,
            ShowStatusPanelValueSource showStatusPanel,
            IBalancePageViewModel balancePageViewModel,
            IBalanceInUsdPageViewModel balanceInUsdPageViewModel,
            IFreeMarginPageViewModel freeMarginPageViewModel,
            ITradingSessionsPageViewModel tradingSessionsPageViewModel,
            IBonusesPageViewModel bonusesPageViewModel)
        {
            _keyboardBasedHide = keyboardBasedHide;
            _showStatusPanel = showStatusPanel;
            BalancePageViewModel = balancePageViewModel;
            BalanceInUsdPageViewModel = balanceInUsdPageViewModel;
            FreeMarginPageViewModel = freeMarginPageViewModel;
            TradingSessionsPageViewModel = tradingSessionsPageViewModel;
            BonusesPageViewModel = bonusesPageViewModel;
            SwitchToNextPageCommand = new MobileCommand(SwitchToNextPage);
            // IsVisible is computed, not stored, so these handlers are the only way its bindings
            // learn that either input changed.
            _keyboardBasedHide.Invalidated += () => RaisePropertyChanged(nameof(IsVisible));
            _showStatusPanel.Invalidated += () => RaisePropertyChanged(nameof(IsVisible));
        }

        /// <summary>
        /// Both inputs must agree: with the panel setting on and the keyboard shown, this yields
        /// false.
        /// </summary>
        public bool IsVisible => _showStatusPanel.Value && !_keyboardBasedHide.Value;

        public bool IsVisibleOnMainMenu => true;

        public BalanceLineState State => Pages[_selectedTabIndex];

        public IMobileCommand SwitchToNextPageCommand { get; }

        public int TabsCount => Pages.Length;

        public int SelectedTabIndex => _selectedTabIndex;

        public IBalancePageViewModel BalancePageViewModel { get; }

        public IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        public IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        public ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        private void SwitchToNextPage()
        {
            // With five pages, index 4 gives (4 + 1) % 5 = 0, which returns the strip to Balance.
            _selectedTabIndex = (_selectedTabIndex + 1) % Pages.Length;
            // SelectedTabIndex and State are both derived from the same field, so both must be
            // announced or one binding goes stale.
            RaisePropertyChanged(nameof(SelectedTabIndex));
            RaisePropertyChanged(nameof(State));
        }
    }
}
