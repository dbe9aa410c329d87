/*
 * Groups the open positions of the position repository by symbol and side, and keeps the groups in
 * step with its added, removed and cleared notifications. A group is created when the first
 * position of its pair arrives. It is removed and disposed when its BecameEmpty event fires, and
 * clearing uses the same path. Each AggregatedPosition works out its totals on every read from its
 * current sources and forwards their Updated and Recalculated events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions.Aggregation
{
	/// <summary>The open positions joined by symbol and side; ready while the position repository is.</summary>
	[Export(InstanceKind.Single, typeof(IAggregatedPositionRepository))]
	public class AggregatedPositionRepository : ReadyStatusWrapper, IAggregatedPositionRepository
	{
		private readonly IPositionRepository _positionRepository;
		private readonly RepositoryItemsCollection<IAggregatedPosition> _positions = new RepositoryItemsCollection<IAggregatedPosition>();

		public AggregatedPositionRepository(IPositionRepository positionRepository) : base(positionRepository)
		{
			_positionRepository = positionRepository;
			_positionRepository.Positions.ItemsAdded += Add;
			_positionRepository.Positions.ItemsRemoved += Remove;
			_positionRepository.Positions.Cleared += Clear;
			// Positions already open when this repository is built are grouped at once.
			Add(_positionRepository.Positions.ToList());
		}

		public IRepositoryItems<IAggregatedPosition> Positions => _positions;

		public event Action ItemsAdded;
		public event Action ItemsRemoved;

		private void Add(IReadOnlyCollection<IPosition> positions)
		{
			foreach (var position in positions)
			{
				// Symbols are compared by reference together with the side.
				var aggregate = _positions.FirstOrDefault(a => a.Symbol == position.Symbol && a.TradeSide == position.TradeSide);
				if (aggregate == null)
				{
					// BecameEmpty is hooked before the first Add, so the group can always take
					// itself out; ItemsAdded fires only for a new group, not when a position joins
					// an existing one.
					aggregate = new AggregatedPosition(position.Symbol, position.TradeSide);
					aggregate.BecameEmpty += OnEmpty;
					aggregate.Add(position);
					_positions.Add(aggregate);
					ItemsAdded.Raise();
				}
				else
					aggregate.Add(position);
			}
		}

		private void Remove(IReadOnlyCollection<IPosition> positions)
		{
			// A position found in no group is ignored.
			foreach (var position in positions)
				_positions.FirstOrDefault(a => a.Contains(position))?.RemoveImmediately(position);
		}

		/// <summary>
		/// Unhooks, drops and disposes the group, which detaches it from its remaining positions;
		/// Clear runs these steps for every group even while they still hold positions.
		/// </summary>
		private void OnEmpty(IAggregatedPosition aggregate)
		{
			aggregate.BecameEmpty -= OnEmpty;
			_positions.Remove(aggregate);
			aggregate.Dispose();
			ItemsRemoved.Raise();
		}

		private void Clear()
		{
			// Iterates over a copy, since OnEmpty removes from the collection.
			foreach (var aggregate in _positions.ToList())
				OnEmpty(aggregate);
		}

		/// <summary>
		/// Only the subscriptions to the position repository end here; the groups themselves are
		/// not disposed.
		/// </summary>
		public void Dispose()
		{
			_positionRepository.Positions.ItemsAdded -= Add;
			_positionRepository.Positions.ItemsRemoved -= Remove;
			_positionRepository.Positions.Cleared -= Clear;
		}
	}

	/// <summary>Positions of one symbol and side as one: sums, and the volume-weighted entry and close prices.</summary>
	public class AggregatedPosition : IAggregatedPosition
	{
		private readonly RepositoryItemsCollection<IPosition> _sources = new RepositoryItemsCollection<IPosition>();

		public AggregatedPosition(ISymbol symbol, TradeSide tradeSide)
		{
			Symbol = symbol;
			TradeSide = tradeSide;
		}

		public ISymbol Symbol { get; }
		public TradeSide TradeSide { get; }
		public IRepositoryItems<IPosition> SourcePositions => _sources;
		public decimal Volume => _sources.Sum(p => p.Volume);
		public decimal Quantity => _sources.Sum(p => p.Quantity);
		public Size Size => Size.FromVolume(Volume, Symbol.LotSize);
		public decimal Swap => _sources.Sum(p => p.Swap);
		public Commissions Commissions => new Commissions(_sources.Sum(p => p.Commissions?.BrokerCommission ?? 0), _sources.Sum(p => p.Commissions?.PartnerCommission ?? 0),
			_sources.Sum(p => p.Commissions?.CopyTradingCommission ?? 0), null);
		/// <summary>
		/// Volume-weighted: 1 lot at 1.1000 and 3 lots at 1.1200 give (1.1000 + 3.3600) / 4 =
		/// 1.1150; an empty group gives null.
		/// </summary>
		public decimal? EntryPrice => Volume == 0 ? (decimal?) null : _sources.Sum(p => p.EntryPrice * p.Volume) / Volume;
		/// <summary>
		/// The first source's estimated close price stands for the whole group.
		/// </summary>
		public decimal? EstimatedClosePrice => _sources.Select(p => p.EstimatedClosePrice).FirstOrDefault();
		/// <summary>
		/// Null if any source lacks pips; otherwise the pips are weighted by volume like
		/// EntryPrice.
		/// </summary>
		public decimal? Pips => _sources.Any(p => p.Pips == null) || Volume == 0 ? (decimal?) null : _sources.Sum(p => p.Pips.Value * p.Volume) / Volume;
		public decimal GrossProfit => _sources.Sum(p => p.Profits.GrossProfit ?? 0);
		/// <summary>
		/// Gross profit counts a missing value as 0, but a single missing net profit makes the
		/// whole net profit null, and NetProfitSign is then Zero.
		/// </summary>
		public decimal? NetProfit => _sources.Any(p => p.Profits.NetProfit == null) ? (decimal?) null : _sources.Sum(p => p.Profits.NetProfit.Value);
		public ProfitSign GrossProfitSign => GrossProfit > 0 ? ProfitSign.Positive : GrossProfit < 0 ? ProfitSign.Negative : ProfitSign.Zero;
		public ProfitSign NetProfitSign => NetProfit > 0 ? ProfitSign.Positive : NetProfit < 0 ? ProfitSign.Negative : ProfitSign.Zero;
		/// <summary>
		/// A buy closes at the bid, so its direction follows the bid; a sell follows the ask.
		/// </summary>
		public TrendDirection EstimatedClosePriceDirection => TradeSide == TradeSide.Buy ? Symbol.BidDirection : Symbol.AskDirection;
		public DateTime OpenTime => _sources.Count == 0 ? default : _sources.Min(p => p.OpenTime);
		public DateTime? LastUpdateDateTime => _sources.Count == 0 ? (DateTime?) null : _sources.Max(p => p.UtcLastUpdateTime);
		public decimal UsedMargin => _sources.Sum(p => p.UsedMargin);

		public event Action Updated;
		public event Action Recalculated;
		public event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsAdded;
		public event Action<IAggregatedPosition, IEnumerable<IPosition>> SourcePositionsRemoved;
		public event Action<IAggregatedPosition> BecameEmpty;

		public void Add(params IPosition[] positions)
		{
			foreach (var position in positions)
			{
				position.Updated += OnUpdated;
				position.Recalculated += OnRecalculated;
			}
			_sources.AddRange(positions);
			SourcePositionsAdded?.Invoke(this, positions);
			Updated.Raise();
		}

		/// <summary>
		/// Removes each position at once, raising the removal events for each one.
		/// </summary>
		public void DeferRemove(params IPosition[] positions)
		{
			foreach (var position in positions)
				RemoveImmediately(position);
		}

		public void RemoveImmediately(IPosition position)
		{
			// Removing a position that is not held does nothing, so repeated removals raise no
			// events.
			if (!_sources.Contains(position))
				return;
			position.Updated -= OnUpdated;
			position.Recalculated -= OnRecalculated;
			_sources.Remove(position);
			SourcePositionsRemoved?.Invoke(this, new[] { position });
			Updated.Raise();
			// BecameEmpty comes after Updated, so listeners see the group's last update before it
			// is dropped.
			if (_sources.Count == 0)
				BecameEmpty.Raise(this);
		}

		public bool Contains(IPosition position) => _sources.Contains(position);

		private void OnUpdated(IPosition position) => Updated.Raise();

		private void OnRecalculated(IPosition position) => Recalculated.Raise();

		/// <summary>
		/// Detaches from the sources but leaves them in the collection.
		/// </summary>
		public void Dispose()
		{
			foreach (var position in _sources.ToList())
			{
				position.Updated -= OnUpdated;
				position.Recalculated -= OnRecalculated;
			}
		}
	}
}
