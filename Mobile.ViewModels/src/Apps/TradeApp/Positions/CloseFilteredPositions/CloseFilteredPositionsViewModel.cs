/*
 * Lets the user tick buy/sell sides and profitable/losing net P&L, then closes every open position
 * that matches in one call. The match is recomputed from the repository on every read. Filter
 * changes and repository changes both go through Refresh, which updates the button text and the
 * command's enabled state. The symbol test is virtual, so a subclass can swap the single-symbol
 * rule for its own selection while keeping the side and P&L filters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.TradingQueue;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ICloseFilteredPositionsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        bool IsBuyTradeSideSelected { get; set; }
        bool IsSellTradeSideSelected { get; set; }
        bool IsNetPnLProfitableSelected { get; set; }
        bool IsNetPnLLosingSelected { get; set; }
        string ClosePositionsCommandText { get; }
        IMobileCommand ClosePositionsCommand { get; }
    }

    /// <summary>
    /// Closes, in one request, the open positions (of one symbol, when given) that match the ticked sides and the
    /// ticked kinds of net P&amp;L; the button tells how many that is.
    /// </summary>
    [Export(typeof(CloseFilteredPositionsViewModel), InstanceKind.PerDependency)]
    public class CloseFilteredPositionsViewModel : NotifyPropertyChangedBase, ICloseFilteredPositionsViewModel
    {
        private readonly IPositionRepository _positionRepository;
        private readonly IClosePositionsService _closePositionsService;
        private readonly INavigationService _navigationService;
        private readonly MobileCommand _closePositionsCommand;
        /// <summary>
        /// All four filters start ticked, so at first every position of the symbol, or of every
        /// symbol, matches.
        /// </summary>
        private bool _isBuy = true, _isSell = true, _isProfitable = true, _isLosing = true;

        public CloseFilteredPositionsViewModel(ISymbol symbol, IPositionRepository positionRepository, IClosePositionsService closePositionsService, INavigationService navigationService)
        {
            Symbol = symbol;
            _positionRepository = positionRepository;
            _closePositionsService = closePositionsService;
            _navigationService = navigationService;
            // The command is enabled only while at least one position matches the current filters.
            _closePositionsCommand = new MobileCommand(ClosePositions, () => MatchingPositions.Any());
            _positionRepository.Positions.Changed += Refresh;
        }

        /// <summary>The symbol whose positions are closed; null for all symbols.</summary>
        public ISymbol Symbol { get; }

        public virtual string AnalyticScreenId => "CloseFilteredPositions";

        public bool IsBuyTradeSideSelected { get => _isBuy; set => SetFilter(ref _isBuy, value); }
        public bool IsSellTradeSideSelected { get => _isSell; set => SetFilter(ref _isSell, value); }
        public bool IsNetPnLProfitableSelected { get => _isProfitable; set => SetFilter(ref _isProfitable, value); }
        public bool IsNetPnLLosingSelected { get => _isLosing; set => SetFilter(ref _isLosing, value); }

        /// <summary>
        /// A new list is built on every read, so the count shown and the positions closed reflect
        /// the repository at that moment.
        /// </summary>
        public IEnumerable<IPosition> MatchingPositions => _positionRepository.Positions.Where(Matches).ToList();

        public string ClosePositionsCommandText => string.Format(MobileStrings.Close_0, MatchingPositions.Count());

        public IMobileCommand ClosePositionsCommand => _closePositionsCommand;

        /// <summary>
        /// A null Symbol matches every position; otherwise positions are compared by symbol name.
        /// </summary>
        protected virtual bool MatchesSymbol(IPosition position) => Symbol == null || position.Symbol?.Name == Symbol.Name;

        /// <summary>A position with no profit either way counts under whichever P&amp;L box is ticked.</summary>
        private bool Matches(IPosition position)
        {
            // Every side other than Buy is governed by the sell box.
            var side = position.TradeSide == TradeSide.Buy ? _isBuy : _isSell;
            // Example: with profitable ticked and losing unticked, a zero-P&L position still
            // matches; with both unticked, nothing can match.
            var pnl = position.NetProfitSign switch
            {
                ProfitSign.Positive => _isProfitable,
                ProfitSign.Negative => _isLosing,
                _ => _isProfitable || _isLosing,
            };
            // A position has to pass the side, P&L and symbol tests together.
            return side && pnl && MatchesSymbol(position);
        }

        /// <summary>
        /// CallerMemberName supplies the property's name, and Refresh runs only when the value
        /// actually changes.
        /// </summary>
        private void SetFilter(ref bool field, bool value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            if (SetProperty(ref field, value, name))
                Refresh();
        }

        /// <summary>
        /// Called from the filter setters and the repository's Changed event; the command's enabled
        /// state is not re-evaluated unless this raises it.
        /// </summary>
        protected void Refresh()
        {
            RaisePropertyChanged(nameof(ClosePositionsCommandText));
            _closePositionsCommand.RaiseCanExecuteChanged();
        }

        private void ClosePositions()
        {
            // Each position gets its own close parameter tagged TradeWatchClose, and the whole
            // batch goes to the service in a single call.
            var parameters = MatchingPositions.Select(p => new ClosePositionParameter(MethodNames.TradeWatchClose, p)).ToArray();
            _closePositionsService.ClosePositions(parameters);
            // The screen goes back right after handing the batch to the service, without waiting
            // for a result.
            _navigationService.GoBack();
        }
    }
}
