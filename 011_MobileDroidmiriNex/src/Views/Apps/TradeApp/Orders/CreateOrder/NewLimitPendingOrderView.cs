/*
 * Builds the fragment for the limit pending order tab, tying a symbol combo box, entry price,
 * expiry, take profit, stop loss, sell and buy buttons, comment box, quote texts and size and
 * margin control to one wrapper view model. CreateBindings sets up live bindings from view model
 * paths to these controls. Prebind first blocks until the view model's Initialization finishes,
 * then copies the current values straight into the same controls and returns BindMode.Default.
 * Both paths install the symbol selector's item view creators first. The controls are found by id
 * in the layout named by LayoutId.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
  public class NewLimitPendingOrderView : NewOrderTabFragmentBase<NewLimitPendingOrderTabWrapperViewModel>
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewLimitPendingOrderView));

    protected override int LayoutId => Resource.Layout.NewLimitPendingOrderView;

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<NewLimitPendingOrderTabWrapperViewModel>, NewLimitPendingOrderTabWrapperViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);

      // The same creators are installed again in Prebind, so both setup paths render symbol items
      // the same way.
      SetSymbolSelectorAdapterItemViewCreator();

      bindingSet.BindComboBox(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

      bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);

      bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);

      bindingSet.BindDataContext(SymbolTakeProfitControl, vm => vm.TakeProfitViewModel);

      bindingSet.BindDataContext(SymbolStopLossControl, vm => vm.StopLossViewModel);

      // The sell button shows the bid quote, and its enabled state follows IsSellEnabled.
      bindingSet.BindProperty(SellButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Bid);
      bindingSet.BindProperty(SellButton, btn => btn.Enabled, vm => vm.IsSellEnabled);
      // Selection comes from TradeSide through a converter, so the button's selected state changes
      // whenever the trade side changes.
      bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance);

      bindingSet.BindProperty(BuyButton, btn => btn.Quote, vm => vm.SymbolQuotesViewModel.Ask);
      // The buy button shows the ask quote and uses the opposite converter to the sell button.
      // Only the sell button has its enabled state bound.
      bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance);

      bindingSet.BindProperty(CommentEditText, v => v.Text, vm => vm.Comment);

      bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);

      bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

      bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
    }

    /// <summary>
    /// Makes the dropdown rows and the shown selected item both come from
    /// SymbolSelectorItemView.CreateAndInitialize, so a symbol looks the same in the open list and
    /// in the closed combo box.
    /// </summary>
    private void SetSymbolSelectorAdapterItemViewCreator()
    {
      SymbolSelector.Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize)
                    .SetSelectedItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
    }

    protected override void Localize(View view)
    {
      base.Localize(view);

      // The header text is taken from the broker-specific strings provider, resolved from the root
      // resolver each time Localize runs.
      SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;

      CommentEditText.Hint = MobileStrings.Comment;
    }

    /// <summary>
    /// Sets up the controls once from a snapshot of the view model. It does not create live
    /// bindings.
    /// </summary>
    public override BindMode Prebind(NewLimitPendingOrderTabWrapperViewModel viewModel)
    {
      _logger.Info("Start to wait ViewModel initialization");

      // Blocks the calling thread until initialization completes. This comes before base.Prebind
      // and before any sub view model is read, so no control is filled from a view model that is
      // still initializing.
      viewModel.Initialization.Wait();

      _logger.Info("ViewModel initialization wait completed");

      base.Prebind(viewModel);

      SetSymbolSelectorAdapterItemViewCreator();

      // ItemsSource is set before SelectedItem so the selected symbol can be matched against a
      // list that is already loaded.
      SymbolSelector.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
      SymbolSelector.SelectedItem = viewModel.SymbolSelectorViewModel.SelectedSymbol;

      EntryPriceControl.DataContext = viewModel.EntryPriceViewModel;

      PendingOrderExpiryControl.DataContext = viewModel.ExpiryViewModel;

      SymbolTakeProfitControl.DataContext = viewModel.TakeProfitViewModel;

      SymbolStopLossControl.DataContext = viewModel.StopLossViewModel;

      SellButton.Quote = viewModel.SymbolQuotesViewModel.Bid;
      SellButton.Enabled = viewModel.IsSellEnabled;
      // Each converter's Convert is called directly here, so the selection state is the same as
      // the live binding would give.
      SellButton.IsSelected = TradeSideSellToTrueBuyToFalseConverter.Instance.Convert(viewModel.TradeSide);

      BuyButton.Quote = viewModel.SymbolQuotesViewModel.Ask;
      BuyButton.IsSelected = TradeSideBuyToTrueSellToFalseConverter.Instance.Convert(viewModel.TradeSide);

      BidAskTextView.Text = viewModel.SymbolQuotesViewModel.BidAskDescription;

      CommentEditText.Text = viewModel.Comment;

      ChangeHighLowTextView.Text = viewModel.ChangeHighLowDescriptionViewModel.Value;

      SizeWithExpectedMarginControl.DataContext = viewModel.SizeWithExpectedMarginViewModel;

      return BindMode.Default;
    }

    /// <summary>
    /// Each control property looks its view up by id on every access instead of caching it. Only
    /// this one goes through the fragment's FindViewById rather than View.FindViewById.
    /// </summary>
    private ComboBox SymbolSelector => FindViewById<ComboBox>(Resource.Id.SymbolSelector);

    private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.EntryPriceControl);

    private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.PendingOrderExpiryControl);

    private SymbolTakeProfitControl SymbolTakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.SymbolTakeProfitControl);

    private SymbolStopLossControl SymbolStopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.SymbolStopLossControl);

    private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.SellButton);

    private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.BuyButton);

    private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.CommentEditText);

    private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.BidAskTextView);

    private TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.ChangeHighLowTextView);

    private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.SizeWithExpectedMarginControl);

    private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.SymbolSelectorHeaderTextView);

    /// <summary>
    /// Supplies the base class with the place order button from this layout.
    /// </summary>
    protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.PlaceOrderButton);
  }
}
