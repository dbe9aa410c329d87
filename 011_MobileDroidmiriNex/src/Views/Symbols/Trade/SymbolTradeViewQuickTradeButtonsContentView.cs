/*
 * Shows a sell button priced from the quote's bid, a buy button priced from the ask, and a size
 * control. Prebind copies the current quote, the sentiment flag and each command's CanExecute
 * straight into the buttons and attaches temporary click listeners, so the buttons work before any
 * binding exists. CreateBindings disposes those listeners and replaces them with bindings for
 * quote updates, single taps, double taps and the size settings. The listeners are also disposed
 * when the layout detaches from the window. When a child view is missing, the code logs the stack
 * trace and an error instead of throwing.
 */
using System;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Trade;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Common.Domain.Symbols.Quotes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using static Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("mirinex.SymbolTradeViewQuickTradeButtonsContentView")]
    public sealed class SymbolTradeViewQuickTradeButtonsContentView : BindableConstraintView<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel>
    {
        /// <summary>
        /// One logger is shared by all instances; it is used only to report child views that could
        /// not be found.
        /// </summary>
        private static readonly ILogger _logger = GetClassLogger(nameof(SymbolTradeViewQuickTradeButtonsContentView));

        /// <summary>
        /// The listeners returned by PrebindClick are kept only so that CreateBindings or detaching
        /// can dispose them later.
        /// </summary>
        private ViewClickListener? _sellButtonClickListener;
        private ViewClickListener? _buyButtonClickListener;

        [UsedImplicitly]
        public SymbolTradeViewQuickTradeButtonsContentView(Context context) : base(context, null)
        {
        }

        public SymbolTradeViewQuickTradeButtonsContentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_trade_view_quicktrade_buttons;

        private QuickTradeButton QuickTradeSellButton => FindViewById<QuickTradeButton>(Resource.Id.quickTradeSellButton);
        private QuickTradeButton QuickTradeBuyButton => FindViewById<QuickTradeButton>(Resource.Id.quickTradeBuyButton);
        private SizeControl SizeControl => FindViewById<SizeControl>(Resource.Id.sizeControl);

        /// <summary>
        /// When QuotesViewModel is null, both buttons are skipped and only the size control is set
        /// up. When the sell button is missing, the method returns at once, so the buy button and
        /// the size control stay unset too.
        /// </summary>
        public override BindMode Prebind(ISymbolQuickTradeViewModel viewModel)
        {
            base.Prebind(viewModel);

            var quote = viewModel.QuotesViewModel;

            if (quote != null)
            {
                if (QuickTradeSellButton != null)
                {
                    QuickTradeSellButton.TrendDirection = quote.BidDirection;
                    QuickTradeSellButton.Quote = quote.Bid;
                    QuickTradeSellButton.ShowMarketSentiments = viewModel.ShowMarketSentiments;
                    // Enabled is only a snapshot of CanExecute at this moment; later changes
                    // arrive through BindSingleClickAndEnability in CreateBindings.
                    QuickTradeSellButton.Enabled = viewModel.SellCommand.CanExecute();
                    _sellButtonClickListener = QuickTradeSellButton.PrebindClick(viewModel.SellCommand);
                }
                else
                {
                    _logger.Info(Environment.StackTrace);
                    _logger.DevError($"{nameof(QuickTradeSellButton)} is null");
                    return BindMode.OneTime;
                }

                if (QuickTradeBuyButton != null)
                {
                    QuickTradeBuyButton.TrendDirection = quote.AskDirection;
                    QuickTradeBuyButton.Quote = quote.Ask;
                    QuickTradeBuyButton.ShowMarketSentiments = viewModel.ShowMarketSentiments;
                    QuickTradeBuyButton.Enabled = viewModel.BuyCommand.CanExecute();
                    _buyButtonClickListener = QuickTradeBuyButton.PrebindClick(viewModel.BuyCommand);
                }
                else
                {
                    _logger.Info(Environment.StackTrace);
                    _logger.DevError($"{nameof(QuickTradeBuyButton)} is null");
                    // This early return also skips the size control, the same as the sell-button
                    // case.
                    return BindMode.OneTime;
                }
            }

            // The size control is set up even when there is no quote, because it does not depend
            // on the prices.
            if (SizeControl != null)
            {
                SizeControl.DataContext = viewModel.SizeViewModel;
            }
            else
            {
                _logger.Info(Environment.StackTrace);
                _logger.DevError($"{nameof(SizeControl)} is null");
            }

            return BindMode.OneTime;
        }

        /// <summary>
        /// Disables the size control's error display once the layout is ready; if the control is
        /// missing, the null-conditional call does nothing.
        /// </summary>
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            SizeControl?.DisableError();
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolTradeViewQuickTradeButtonsContentView, ISymbolQuickTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The listeners from Prebind are released here, before the bound click and
            // double-click handlers are attached to the same buttons.
            DisposeClickListeners();

            // The sell side follows the bid and BidDirection. A single tap runs SellCommand, which
            // also controls whether the button is enabled, and a double tap runs
            // SellDoubleTapCommand.
            bindingSet
                .BindOneWay(
                    QuickTradeSellButton,
                    (v, value) => v.TrendDirection = value,
                    vm => vm.QuotesViewModel.BidDirection)
                .BindOneWay(
                    QuickTradeSellButton,
                    (v, value) => v.Quote = value,
                    vm => vm.QuotesViewModel.Bid)
                .BindOneWay(
                    QuickTradeSellButton,
                    (v, value) => v.ShowMarketSentiments = value,
                    vm => vm.ShowMarketSentiments)
                .BindSingleClickAndEnability(
                    QuickTradeSellButton,
                    vm => vm.SellCommand)
                .BindDoubleClick(
                    QuickTradeSellButton,
                    vm => vm.SellDoubleTapCommand);

            // The buy side mirrors the sell side, using the ask and AskDirection, BuyCommand and
            // BuyDoubleTapCommand.
            bindingSet
                .BindOneWay(
                    QuickTradeBuyButton,
                    (v, value) => v.Quote = value,
                    vm => vm.QuotesViewModel.Ask)
                .BindOneWay(
                    QuickTradeBuyButton,
                    (v, value) => v.TrendDirection = value,
                    vm => vm.QuotesViewModel.AskDirection)
                .BindOneWay(
                    QuickTradeBuyButton,
                    (v, value) => v.ShowMarketSentiments = value,
                    vm => vm.ShowMarketSentiments)
                .BindSingleClickAndEnability(
                    QuickTradeBuyButton,
                    vm => vm.BuyCommand)
                .BindDoubleClick(
                    QuickTradeBuyButton,
                    vm => vm.BuyDoubleTapCommand);

            // AllowEdit on the size control comes from the quick-trade view model, not from
            // SizeViewModel. The hint is the size label from the size view model, passed through
            // SizeControlHintFormatter.
            bindingSet
                .BindDataContext(
                    SizeControl,
                    vm => vm.SizeViewModel)
                .BindOneWay(
                    SizeControl,
                    (v, value) => v.AllowEdit = value,
                    vm => vm.AllowEdit)
                .BindOneWay(
                    SizeControl,
                    (v, value) => v.Hint = SizeControlHintFormatter.Format(value),
                    vm => vm.SizeViewModel.SizeValuesViewModel.Label);
        }

        /// <summary>
        /// Disposing here also covers a view that detaches before CreateBindings ever ran, when the
        /// Prebind listeners would otherwise stay attached.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            DisposeClickListeners();

            base.OnLayoutDetachedFromWindow();
        }

        /// <summary>
        /// Each field is set to null after it is disposed, so later calls, such as detaching after
        /// CreateBindings, do nothing.
        /// </summary>
        private void DisposeClickListeners()
        {
            _sellButtonClickListener?.Dispose();
            _sellButtonClickListener = null;

            _buyButtonClickListener?.Dispose();
            _buyButtonClickListener = null;
        }

        /// <summary>
        /// Refreshes the side captions on both buttons after the base class has localized its own
        /// parts.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            QuickTradeSellButton.UpdateTradeSideText();
            QuickTradeBuyButton.UpdateTradeSideText();
        }
    }
}
