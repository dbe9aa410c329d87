/*
 * Lets the tab strip show an order tab before its real view model exists. The constructor stores
 * the title and starts building Content on the thread pool. Initialization completes once Content
 * is built and its property changes are forwarded under the same names. Every other member reads
 * Content, so it may only be used after Initialization. Dispose also waits for the build, then
 * detaches and disposes Content.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Common.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// An order tab whose view model (Content) is built off the UI thread, so the tab strip shows
    /// at once with its title; the tab's view waits for Initialization before it reads the other
    /// members, which are Content's (its property changes are passed on).
    /// </summary>
    public abstract class NewOrderTabWrapperViewModel<TContent> : NotifyPropertyChangedBase, INewOrderTabViewModel, IDisposable
        where TContent : class, INewOrderTabViewModel
    {
        protected NewOrderTabWrapperViewModel(string title, Func<TContent> createContent)
        {
            Title = title;
            // Task.Run runs the factory on a thread pool thread, so the factory must not need the
            // UI thread; if it throws, Initialization ends faulted with Content still null.
            Initialization = Task.Run(() =>
            {
                Content = createContent();
                // Subscribed only after the factory returns, so changes raised while Content is
                // being built are not forwarded.
                Content.PropertyChanged += OnContentPropertyChanged;
            });
        }

        /// <summary>Completes once Content is built.</summary>
        public Task Initialization { get; }

        /// <summary>
        /// Null until the build finishes; until then the delegating members throw
        /// NullReferenceException.
        /// </summary>
        public TContent Content { get; private set; }

        public string Title { get; }

        public SymbolSelectorViewModel SymbolSelectorViewModel => Content.SymbolSelectorViewModel;

        public SymbolQuotesViewModel SymbolQuotesViewModel => Content.SymbolQuotesViewModel;

        public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel => Content.SizeWithExpectedMarginViewModel;

        public ISymbolTakeProfitViewModel TakeProfitViewModel => Content.TakeProfitViewModel;

        public ISymbolStopLossViewModel StopLossViewModel => Content.StopLossViewModel;

        public TradeSide TradeSide
        {
            get => Content.TradeSide;
            set => Content.TradeSide = value;
        }

        public bool IsSellEnabled => Content.IsSellEnabled;

        public string Comment
        {
            get => Content.Comment;
            set => Content.Comment = value;
        }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel => Content.ChangeHighLowDescriptionViewModel;

        public IMobileCommand PlaceOrderCommand => Content.PlaceOrderCommand;

        public IValueViewModel<string> PlaceOrderButtonDescriptionViewModel => Content.PlaceOrderButtonDescriptionViewModel;

        public IMobileCommand ShareOrderCommand => Content.ShareOrderCommand;

        public bool IsShareOrderEnabled => Content.IsShareOrderEnabled;

        /// <summary>
        /// Raised on whatever thread Content raised the original change.
        /// </summary>
        private void OnContentPropertyChanged(object sender, PropertyChangedEventArgs e) => RaisePropertyChanged(e.PropertyName);

        public void Dispose()
        {
            // Runs after the build whether it succeeded or failed; a failed build leaves Content
            // null, so there is nothing to release.
            Initialization.ContinueWith(_ =>
            {
                if (Content == null)
                    return;
                Content.PropertyChanged -= OnContentPropertyChanged;
                (Content as IDisposable)?.Dispose();
            });
        }
    }
}
