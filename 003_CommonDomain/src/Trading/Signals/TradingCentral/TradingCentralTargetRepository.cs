using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.ReferenceCounter;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Signals.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Trading.Signals.TradingCentral
{
	/// <summary>
	/// The hub's newest technical analysis of one symbol alias and term (the one the blotter lists first), kept while someone
	/// holds it: loaded when asked for and again each time the hub is ready, with its direction at the symbol's bid (as the
	/// blotter's). Not ready while the hub has none.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ITradingCentralTargetRepository))]
	public class TradingCentralTargetRepository : ITradingCentralTargetRepository
	{
		private readonly ITradingCentralTargetLoader _loader;
		private readonly ISymbolRepository _symbols;
		private readonly Dictionary<(string, TargetTerm), (SingleTradingCentralTarget Target, int Count)> _held = new();

		public TradingCentralTargetRepository(ITradingCentralTargetLoader loader, ISymbolRepository symbols)
		{
			_loader = loader;
			_symbols = symbols;
			_loader.Ready += () =>
			{
				lock (_held)
					foreach (var held in _held.Values)
						Load(held.Target);
			};
		}

		/// <summary>Asked from the UI thread; the hub's answers come on the main thread.</summary>
		public IRW<ITradingCentralTarget> GetSingleTarget(string symbolAlias, TargetTerm targetTerm)
		{
			var key = (symbolAlias, targetTerm);
			lock (_held)
			{
				if (!_held.TryGetValue(key, out var held))
				{
					held = (new SingleTradingCentralTarget(symbolAlias, targetTerm), 0);
					_symbols.GetSymbolModelByName(symbolAlias, PublicCancellationToken.None).Completed += r => held.Target.Symbol = r.SymbolModel; // the alias is the name (as the blotter's)
					Load(held.Target);
				}
				_held[key] = (held.Target, held.Count + 1);
				return new Held(held.Target, () => Release(key));
			}
		}

		private void Release((string, TargetTerm) key)
		{
			lock (_held)
			{
				var (target, count) = _held[key];
				if (count > 1)
					_held[key] = (target, count - 1);
				else
				{
					_held.Remove(key);
					target.Symbol = null;
				}
			}
		}

		private async void Load(SingleTradingCentralTarget target)
		{
			if (!_loader.IsReady)
				return;
			var result = await _loader.LoadAsync(new[] { target.SymbolAlias }, target.Term, CancellationToken.None);
			if (result.Succeed)
				target.Data = result.Targets.Where(t => t.SymbolAlias == target.SymbolAlias).OrderByDescending(t => t.UtcPublishTime).FirstOrDefault();
		}

		private sealed class Held : IRW<ITradingCentralTarget>
		{
			private Action _release;

			public Held(ITradingCentralTarget value, Action release)
			{
				Value = value;
				_release = release;
			}

			public ITradingCentralTarget Value { get; }

			public void Dispose()
			{
				_release?.Invoke();
				_release = null;
			}
		}
	}

	/// <summary>A symbol's analysis of a term as it is loaded; its direction follows the symbol's bid across the pivot.</summary>
	public sealed class SingleTradingCentralTarget : ReadyStatusProviderBase, ITradingCentralTarget
	{
		private ITradingCentralTargetData _data;
		private ISymbol _symbol;
		private TradingCentralTarget _current;

		public SingleTradingCentralTarget(string symbolAlias, TargetTerm term) : base(ThreadKind.NotImportant)
		{
			SymbolAlias = symbolAlias;
			Term = term;
		}

		public event Action Updated;

		public string SymbolAlias { get; }
		public TargetTerm Term { get; }

		/// <summary>The newest analysis; null while the hub has none.</summary>
		public ITradingCentralTargetData Data
		{
			set
			{
				_data = value;
				_current = null;
				Update();
				IsReady = value != null;
				Updated?.Invoke();
			}
		}

		/// <summary>The symbol whose bid gives the direction; null when none is held any more.</summary>
		public ISymbol Symbol
		{
			set
			{
				if (_symbol != null)
					_symbol.QuotesChanged -= OnQuotesChanged;
				_symbol = value;
				if (_symbol != null)
					_symbol.QuotesChanged += OnQuotesChanged;
				OnQuotesChanged(QuoteType.Bid);
			}
		}

		public decimal[] ResistanceLevels => _data?.ResistanceLevels ?? Array.Empty<decimal>();
		public decimal[] SupportLevels => _data?.SupportLevels ?? Array.Empty<decimal>();
		public decimal Pivot => _data?.Pivot ?? 0;
		public string ImageUrl => _data?.ImageUrl;
		public DateTime UtcPublishTime => _data?.UtcPublishTime ?? default;
		public ITradingCentralTargetStory Story => _data?.Story;
		public bool? IsRising => _current?.IsRising;
		public decimal? TargetPrice => _current?.TargetPrice;

		private void OnQuotesChanged(QuoteType _)
		{
			if (Update())
				Updated?.Invoke();
		}

		/// <summary>Takes the direction at the bid; true when it turned.</summary>
		private bool Update()
		{
			if (_data == null)
				return false;
			var turned = new TradingCentralTarget(_data, Term, _symbol?.Bid?.Value);
			if (_current != null && turned.IsRising == _current.IsRising)
				return false;
			_current = turned;
			return true;
		}
	}
}
