/*
 * Keeps the open positions of the signed-in account and their live values. The base class loads
 * the list and routes execution events here. Create builds a Position, hooks it to its symbol's
 * quote changes and computes it once. OnExecutionEvent then updates, adds or removes positions and
 * raises opened, updated and closed events. Recalculate derives close price, pips and profits from
 * the current quote. A separate margin event updates used margin per position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions
{
	/// <summary>
	/// The signed-in account's open positions: listed by the trading server, then opened, changed and closed by its
	/// execution events. Each position's close price, pips and profits follow its symbol's quotes (a buy closes at
	/// the bid, a sell at the ask).
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPositionRepository))]
	public class PositionRepository : TraderItemsRepositoryBase<IPosition, ProtoPosition>, IPositionRepository
	{
		private readonly IPositionProfitsCalculationService _profitsCalculationService;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly SimpleEvent<PositionUpdatedArgs> _positionUpdatedEvent = new SimpleEvent<PositionUpdatedArgs>();
		/// <summary>
		/// The exact delegate added to QuotesChanged is kept per position id, because only that
		/// same delegate can be removed again in OnRemoving.
		/// </summary>
		private readonly Dictionary<long, Action<QuoteType>> _quoteHandlers = new Dictionary<long, Action<QuoteType>>();
		private readonly IDisposable _marginSubscription;

		public PositionRepository(IServerCommunicator communicator, ISymbolRepository symbolRepository, IQuoteSubscriptionService quoteSubscriptionService, IQuotesUpdatingService quotesUpdatingService,
			IPositionProfitsCalculationService profitsCalculationService, IPipsCalculationService pipsCalculationService)
			: base(communicator, symbolRepository, quoteSubscriptionService, quotesUpdatingService)
		{
			_profitsCalculationService = profitsCalculationService;
			_pipsCalculationService = pipsCalculationService;
			// Margin is scaled like the other money fields: 10^MoneyDigits, with 2 digits when
			// zero. Example: 150000 with 2 digits becomes 1500. Events for positions that are not
			// listed are ignored.
			_marginSubscription = communicator.RegisterCallback<ProtoMarginChangedEvent>((marginEvent, _) =>
				GetPositionById((long) marginEvent.PositionId)?.UpdateUsedMargin((decimal) marginEvent.UsedMargin / (decimal) Math.Pow(10, marginEvent.MoneyDigits == 0 ? 2 : marginEvent.MoneyDigits)));
		}

		public IRepositoryItems<IPosition> Positions => Items;

		public ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent => _positionUpdatedEvent;

		public event Action PositionsListReceived;
		public event Action<IPosition> PositionOpened;
		public event Action<IPosition, Quote> PositionClosedByStopLoss;
		public event Action<IPosition, Quote> PositionClosedByTakeProfit;
		public event Action<PositionClosedArgs> PositionClosed;
		public event Action<IReadOnlyCollection<IPosition>> PreviewPositionsAdded;

		public long? GetOpenOrderId(IPosition position) => null;

		public IPosition GetPositionById(long id) => Find(id);

		/// <summary>
		/// Asks for positions from timestamp 0 up to now, in Unix milliseconds.
		/// </summary>
		protected override object CreateListRequest() =>
			new ProtoPositionListReq { TraderId = TraderId, FromTimestamp = 0, ToTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };

		/// <summary>
		/// A missing or unexpected response gives an empty list. Closed positions are never loaded.
		/// </summary>
		protected override IEnumerable<ProtoPosition> ListOf(object response) =>
			((response as ProtoPositionListRes)?.Position ?? new List<ProtoPosition>()).Where(p => p.PositionStatus != ProtoPositionStatus.POSITION_STATUS_CLOSED);

		protected override long SymbolIdOf(ProtoPosition proto) => proto.TradeData.SymbolId;

		protected override long IdOf(ProtoPosition proto) => proto.PositionId;

		protected override IPosition Create(ProtoPosition proto, ISymbol symbol)
		{
			var position = new Position(proto, symbol);
			// The handler captures this position, so each quote change recalculates just it.
			Action<QuoteType> onQuotes = _ => Recalculate(position);
			_quoteHandlers[position.Id] = onQuotes;
			symbol.QuotesChanged += onQuotes;
			Recalculate(position);
			return position;
		}

		protected override void OnListReceived() => PositionsListReceived.Raise();

		protected override void OnRemoving(IPosition item)
		{
			if (_quoteHandlers.Remove(item.Id, out var onQuotes))
				item.Symbol.QuotesChanged -= onQuotes;
		}

		protected override void OnExecutionEvent(ProtoExecutionEvent executionEvent)
		{
			var proto = executionEvent.Position;
			if (proto == null || proto.TradeData == null)
				return;
			// The cast holds because Create only makes Position objects. Update(ProtoPosition)
			// exists only on the class.
			var position = (Position) Find(proto.PositionId);
			if (proto.PositionStatus == ProtoPositionStatus.POSITION_STATUS_CLOSED)
			{
				// A close report for a position not in the list is ignored.
				if (position == null)
					return;
				// The final report is taken before removal, so close listeners see the closing
				// values. Removal unhooks the quote handler before the close events fire.
				position.Update(proto);
				Remove(position);
				Closed(position, executionEvent.Order);
				return;
			}
			if (position == null)
			{
				// An unknown open position is added only after its symbol loads, and
				// PositionOpened fires then rather than now.
				AddWhenSymbolKnown(proto, PositionOpened);
				return;
			}
			var changed = position.Update(proto);
			// Side, volume or entry may have changed, so the derived values are computed again
			// before listeners hear of the update.
			Recalculate(position);
			_positionUpdatedEvent.Raise(new PositionUpdatedArgs(position, changed));
		}

		/// <summary>A close by a protection order is a stop loss when its price is on the loss side of the entry.</summary>
		private void Closed(IPosition position, ProtoOrder order)
		{
			var reason = PositionCloseReason.Closed;
			if (order != null && order.OrderType == ProtoOrderType.STOP_LOSS_TAKE_PROFIT)
			{
				var price = (decimal) order.ExecutionPrice;
				var quote = new Quote(position.Symbol.DigitsInfo, price);
				// The execution price is judged against the entry. For a buy with entry 1.2000, a
				// fill at 1.1950 is below it and so counts as a stop loss. For a sell, a fill
				// above the entry counts as a stop loss. A fill exactly at the entry counts as a
				// take profit.
				var loss = position.TradeSide == TradeSide.Buy ? price < position.EntryPrice : price > position.EntryPrice;
				reason = loss ? PositionCloseReason.StopLoss : PositionCloseReason.TakeProfit;
				if (loss)
					PositionClosedByStopLoss.Raise(position, quote);
				else
					PositionClosedByTakeProfit.Raise(position, quote);
			}
			PositionClosed.Raise(new PositionClosedArgs(position, reason));
		}

		private void Recalculate(IPosition position)
		{
			var symbol = position.Symbol;
			// With no quote yet the spot is null, and pips stay null too. The null spot is still
			// passed to the profits calculation.
			var spot = (position.TradeSide == TradeSide.Buy ? symbol.Bid : symbol.Ask)?.Value;
			// With no digits info the pip size falls back to 1.
			var pipSize = symbol.DigitsInfo?.PipSize ?? 1m;
			var pips = spot == null ? (decimal?) null : _pipsCalculationService.CalculateProfitInPips(position.TradeSide, position.EntryPrice, spot.Value, pipSize);
			// Deposit currency digits default to 2 when no account is selected.
			var digits = Communicator.CurrentTraderAccount?.DepositCurrencyDigits ?? 2;
			var profits = _profitsCalculationService.CalculateProfits(position, digits, spot, position.PnlConversionFeeRate);
			position.UpdateCalculatedValues(new PositionCalculatedValues(spot, pips), profits);
		}

		public override void Dispose()
		{
			base.Dispose();
			_marginSubscription.Dispose();
		}
	}
}
