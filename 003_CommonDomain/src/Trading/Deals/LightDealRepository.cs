/*
 * Keeps the account's closing deals in a collection. The whole list is fetched when the
 * communicator becomes ready and is cleared when it stops being ready. An execution event that
 * carries a closing deal triggers a fetch starting at that deal's execution time. Deals already
 * held are skipped, the symbols of the rest are looked up, and each new deal is converted; for
 * event-driven fetches each one is also raised through Received. IsLoading is set only for
 * full-list fetches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Deals
{
	/// <summary>
	/// The signed-in account's closing deals (the history): listed by the trading server when the connection becomes
	/// ready; a deal that closes a position later is asked for again (with the deals it offsets) and raises Received.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ILightDealRepository))]
	public class LightDealRepository : ILightDealRepository
	{
		private readonly IServerCommunicator _communicator;
		private readonly ISymbolRepository _symbolRepository;
		private readonly IProfitCalculationService _profitCalculationService;
		private readonly RepositoryItemsCollection<IClosingLightDeal> _items = new RepositoryItemsCollection<IClosingLightDeal>();
		private bool _isLoading;

		public LightDealRepository(IServerCommunicator communicator, ISymbolRepository symbolRepository, IProfitCalculationService profitCalculationService)
		{
			_communicator = communicator;
			_symbolRepository = symbolRepository;
			_profitCalculationService = profitCalculationService;
			// Subscribing before the IsReady check below means a connection that is already ready
			// gets its list at once, and one that becomes ready later gets it from this event.
			_communicator.Ready += () => Load(0, false);
			// Without this clear, a reload after reconnecting would skip every deal already held
			// and keep the old entries.
			_communicator.NotReady += () => _items.Clear();
			_communicator.RegisterCallback<ProtoExecutionEvent>((executionEvent, _) =>
			{
				if (executionEvent.Deal?.ClosePositionDetail != null)
					Load(executionEvent.Deal.ExecutionTimestamp, true);
			});
			if (_communicator.IsReady)
				Load(0, false);
		}

		public event Action IsLoadingChanged;

		public event Action<IClosingLightDeal> Received;

		public bool IsLoading => _isLoading;

		public IRepositoryItems<IClosingLightDeal> Items => _items;

		private void Load(long fromTimestamp, bool received)
		{
			if (!received)
				SetLoading(true);
			// The end time is one second past now, so a deal stamped slightly ahead of the local
			// clock is still included.
			var request = new ProtoLightDealListReq { FromTimestamp = fromTimestamp, ToTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 1000 };
			_communicator.SendRequestAsPromise(request).Completed += result =>
			{
				// Only deals with close details and ids not yet held go on; a missing or
				// unexpected response counts as empty and just ends the loading state.
				var deals = (result.Response as ProtoLightDealListRes)?.Deal.Where(d => d.ClosePositionDetail != null && _items.All(i => i.Id != d.DealId)).ToList()
					?? new List<ProtoLightClosingDeal>();
				if (deals.Count == 0)
				{
					SetLoading(false);
					return;
				}
				// Symbols are requested once per distinct id.
				_symbolRepository.GetSeveralSymbolModelsByIds(deals.Select(d => d.SymbolId).Distinct(), PublicCancellationToken.None).Completed += symbols =>
				{
					// Duplicate symbols with the same id keep the first; a deal whose symbol did
					// not come back is dropped below.
					var byId = (symbols.SymbolModels ?? Array.Empty<ISymbol>()).GroupBy(s => s.Id).ToDictionary(g => g.Key, g => g.First());
					// The held-id check runs again because another Load may have added the same
					// deal while the symbols were being fetched.
					var added = deals.Where(d => byId.ContainsKey(d.SymbolId) && _items.All(i => i.Id != d.DealId))
						.Select(d => ToDeal(d, byId[d.SymbolId])).ToList();
					_items.AddRange(added);
					SetLoading(false);
					// Only event-driven loads announce their deals; the initial list is added
					// without Received.
					if (received)
						foreach (var deal in added)
							Received.Raise(deal);
				};
			};
		}

		private void SetLoading(bool value)
		{
			if (_isLoading == value)
				return;
			_isLoading = value;
			IsLoadingChanged.Raise();
		}

		private IClosingLightDeal ToDeal(ProtoLightClosingDeal deal, ISymbol symbol)
		{
			var detail = deal.ClosePositionDetail;
			// Money amounts are divided by 10 to the power of MoneyDigits, with 0 treated as 2: at
			// 2 digits a raw profit of 1234 becomes 12.34.
			var money = (decimal) Math.Pow(10, deal.MoneyDigits == 0 ? 2 : deal.MoneyDigits);
			var offsets = deal.OffsetDeals.Select(o => (IClosingDealOffset) new ClosingDealOffset(o.DealId, TradingProtoConverter.FromProtoVolume(o.FilledVolume),
				TradingProtoConverter.ToUtcDateTime(o.ExecutionTimestamp), 0m)).ToArray();
			// With no offset deals, the closing deal stands as its own single offset and carries
			// its own price; offsets taken from the list carry a price of 0.
			if (offsets.Length == 0)
				offsets = new IClosingDealOffset[] { new ClosingDealOffset(deal.DealId, TradingProtoConverter.FromProtoVolume(deal.FilledVolume),
					TradingProtoConverter.ToUtcDateTime(deal.ExecutionTimestamp), (decimal) deal.ExecutionPrice) };
			// The open time is the earliest offset's execution time.
			var openTime = offsets.Min(o => o.ExecutionTime);
			// A quote-to-deposit conversion rate of 0 is read as 1.
			var details = new LightClosePositionDetails(detail.Commission / money, detail.Swap / money, detail.Profit / money,
				Size.FromVolume(TradingProtoConverter.FromProtoVolume(detail.ClosedVolume), symbol.LotSize), (decimal) detail.EntryPrice,
				(decimal) (detail.QuoteToDepositConversionRate == 0 ? 1 : detail.QuoteToDepositConversionRate), deal.MirroringCommission / money,
				deal.IntroducingBrokerCommission / money, null, null, openTime, detail.PnlConversionFee / money);
			return new ClosingLightDeal(deal.DealId, deal.PriceSnapshotId, deal.PositionId, deal.OrderId, symbol, Common.Domain.Deals.DealStatus.Filled,
				deal.TradeSide.ToDomain(), Common.Domain.Deals.DealType.Market, TradingProtoConverter.ToUtcDateTime(deal.ExecutionTimestamp),
				TradingProtoConverter.ToUtcDateTime(deal.CreateTimestamp), _profitCalculationService, details, detail.Balance / money, null, offsets,
				(decimal) deal.ExecutionPrice, (decimal) deal.BaseToUsdConversionRate)
			{
				FilledSize = Size.FromVolume(TradingProtoConverter.FromProtoVolume(deal.FilledVolume), symbol.LotSize), Label = deal.Label, Comment = deal.Comment,
				Channel = deal.Channel
			};
		}
	}
}
