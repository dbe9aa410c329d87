/*
 * Builds the blotter card of a Trading Central target. The card hands the event to its base class,
 * which formats its time. It then creates one TargetContentViewModel, which reads the target's
 * story, term and image and builds its trade panel and its commands once.
 */
using Common.Domain.Blotter.Events;
using Common.Domain.Trading;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface ITargetBlotterItemViewModel : IBlotterCardViewModel
    {
        TargetContentViewModel ContentViewModel { get; }
    }

    /// <summary>
    /// A Trading Central target on a symbol: its story and term, and a panel that trades in the
    /// target's direction with the target price as take profit when the account has the symbol.
    /// </summary>
    public sealed class TargetContentViewModel
    {
        public TargetContentViewModel(ITargetBlotterItem item, BlotterItemContext context)
        {
            var target = item.TradingCentralTarget;
            StoryTitle = target.Story?.Title;
            StorySummary = target.Story?.Summary;
            Term = target.Term.ToString();
            ImageViewModel = new BlotterImageViewModel(target.ImageUrl);
            // There is no panel when the account lacks the symbol. Otherwise the panel follows the
            // target's IsRising direction, with no stop loss and the target price as take profit.
            TradeViewModel = item.SymbolModel == null ? null
                : context.TargetTradeViewModelFactory.Create(item.SymbolModel, target.IsRising, null, target.TargetPrice, MethodNames.BlotterTarget);
            // The details screen gets the card's own panel instance, or null, rather than a new
            // one.
            ShowDetailsCommand = new MobileCommand(() => context.NavigationService.Navigate(new BlotterTargetDetailsViewModel(item, TradeViewModel)));
            // Each tap creates a new filter screen through the context.
            ShowSettingsCommand = new MobileCommand(() => context.NavigationService.Navigate(context.CreateFilter()));
        }

        public string StoryTitle { get; }
        public string StorySummary { get; }
        public string Term { get; }
        public BlotterImageViewModel ImageViewModel { get; }
        public ITargetTradeViewModel TradeViewModel { get; }

        /// <summary>Set by the card while it is on the screen.</summary>
        public bool IsInVisibleArea { get; set; }

        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowSettingsCommand { get; }
    }

    public sealed class TargetBlotterItemViewModel : BlotterCardViewModel<ITargetBlotterItem>, ITargetBlotterItemViewModel
    {
        public TargetBlotterItemViewModel(ITargetBlotterItem item, BlotterItemContext context) : base(item, context)
        {
            ContentViewModel = new TargetContentViewModel(item, context);
        }

        /// <summary>
        /// Falls back to the target's symbol alias when the account has no symbol model for it.
        /// </summary>
        public override string Title => Data.SymbolModel?.Name ?? Data.TradingCentralTarget.SymbolAlias;
        public TargetContentViewModel ContentViewModel { get; }
    }
}
