/*
 * Sell and buy buttons for regular trading, fed from the view model's bid and ask quotes, trend
 * directions and commands. Prebind first copies the current values straight onto the buttons and
 * attaches direct click listeners, so the buttons work before bindings exist. CreateBindings then
 * removes those listeners and adds live bindings for the same values and commands. Detaching from
 * the window removes any prebound listeners that are still there.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [global::Android.Runtime.Register("ctrader.SymbolTradeViewRegularTradeButtonsContentView")]
    public class SymbolTradeViewRegularTradeButtonsContentView : BindableView<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel>
    {
        /// <summary>
        /// Set by Prebind and cleared by DisposeClickListeners.
        /// </summary>
        private ViewClickListener? _sellButtonClickListener;
        private ViewClickListener? _buyButtonClickListener;
        
        [UsedImplicitly]
        public SymbolTradeViewRegularTradeButtonsContentView(Context context)
            : base(context, null)
        {
        }

        public SymbolTradeViewRegularTradeButtonsContentView(Context context, IAttributeSet? attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.SymbolTradeViewRegularTradeButtonsContentView;

        private SellButton SellButton => FindViewById<SellButton>(Resource.Id.clickableTextView);
        private BuyButton BuyButton => FindViewById<BuyButton>(Resource.Id.clickableTextView1);

        /// <summary>
        /// Takes a snapshot of the view model: sell gets Bid and BidDirection, buy gets Ask and
        /// AskDirection. Each button is enabled only if its command can run right now.
        /// </summary>
        public override BindMode Prebind(ISymbolRegularTradeViewModel viewModel)
        {
            base.Prebind(viewModel);
            
            SellButton.TrendDirection = viewModel.SymbolInfoViewModel.BidDirection;
            SellButton.Quote = viewModel.SymbolInfoViewModel.Bid;
            
            BuyButton.TrendDirection = viewModel.SymbolInfoViewModel.AskDirection;
            BuyButton.Quote = viewModel.SymbolInfoViewModel.Ask;
            
            SellButton.Enabled = viewModel.SellCommand.CanExecute();
            BuyButton.Enabled = viewModel.BuyCommand.CanExecute();
            
            // Keeps the listeners so CreateBindings or detaching can dispose them later.
            _sellButtonClickListener = SellButton.PrebindClick(viewModel.SellCommand);
            _buyButtonClickListener = BuyButton.PrebindClick(viewModel.BuyCommand);

            return BindMode.OneTime;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolTradeViewRegularTradeButtonsContentView, ISymbolRegularTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Drops the prebound listeners before BindClickAndEnability attaches the commands
            // again, so a button is not wired both ways.
            DisposeClickListeners();

            // The same property pairs as in Prebind, now updated whenever the view model changes.
            bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Bid);
            bindingSet.BindOneWay(SellButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.BidDirection);
            bindingSet.BindClickAndEnability(SellButton, vm => vm.SellCommand);

            bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.SymbolInfoViewModel.Ask);
            bindingSet.BindOneWay(BuyButton, (v, value) => v.TrendDirection = value, vm => vm.SymbolInfoViewModel.AskDirection);
            bindingSet.BindClickAndEnability(BuyButton, vm => vm.BuyCommand);
        }

        /// <summary>
        /// Disposes the listeners before calling the base method, in case Prebind ran but
        /// CreateBindings never did.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            DisposeClickListeners();
            base.OnLayoutDetachedFromWindow();
        }

        /// <summary>
        /// Safe to call more than once: each field is disposed only if set and is then set to null,
        /// so a second call does nothing.
        /// </summary>
        private void DisposeClickListeners()
        {
            _sellButtonClickListener?.Dispose();
            _sellButtonClickListener = null;
            
            _buyButtonClickListener?.Dispose();
            _buyButtonClickListener = null;
        }
    }
}
