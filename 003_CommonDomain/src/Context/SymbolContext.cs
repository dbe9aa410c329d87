/*
 * Wraps an ISymbol as the context value and re-raises the symbol's ready, quotes, updated and
 * ask/bid direction events as its own. Subscribers therefore keep a single subscription while the
 * underlying symbol is swapped. Whenever a symbol is attached, it immediately raises
 * IsReadyChanged and QuotesChanged(All) so listeners refresh against it. Dispose detaches from the
 * current symbol.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Listeners;
using Common.Domain.Symbols;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Container.Attributes;

namespace Common.Domain.Context
{
	[Export(InstanceKind.SinglePerLifetimeScope, typeof (ISymbolContext), typeof (IContext<ISymbol>))]
	public sealed class SymbolContext : Context<ISymbol>, ISymbolContext, IUpdatedEventListener
	{
		public SymbolContext(ISymbol value)
			: base(value)
		{
			SubscribeToSymbol();
		}

		public event Action<QuoteType> QuotesChanged;

		public event Action IsReadyChanged;

		public event Action Updated;

		public event Action AskDirectionChanged;

		public event Action BidDirectionChanged;

		/// <summary>
		/// Reached through the UpdatedEvent listener registration in SubscribeToSymbol, not through
		/// a += handler.
		/// </summary>
		public void OnUpdated()
		{
			Updated.Raise();
		}

		private void OnIsReadyChanged()
		{
			IsReadyChanged.Raise();
		}

		protected override void OnValueChanged(ISymbol oldValue, ISymbol newValue)
		{
			base.OnValueChanged(oldValue, newValue);

			// The old symbol is detached before the new one is attached; skipping this would leave
			// handlers on the old symbol and keep forwarding its events. SubscribeToSymbol reads
			// Value, so this relies on Value already holding newValue here.
			UnsubscribeFromSymbol(oldValue);
			SubscribeToSymbol();
		}

		private void SubscribeToSymbol()
		{
			Value.IsReadyChanged += OnIsReadyChanged;
			Value.QuotesChanged += OnQuotesChanged;
			Value.UpdatedEvent.AddListener(this);

			Value.AskDirectionChanged += OnAskDirectionChanged;
			Value.BidDirectionChanged += OnBidDirectionChanged;

			// Raised right away so subscribers read state from the newly attached symbol without
			// waiting for its next change.
			OnIsReadyChanged();
			OnQuotesChanged(QuoteType.All);
		}

		private void OnAskDirectionChanged()
		{
			AskDirectionChanged.Raise();
		}

		private void OnBidDirectionChanged()
		{
			BidDirectionChanged.Raise();
		}

		private void OnQuotesChanged(QuoteType quoteType)
		{
			QuotesChanged.Raise(quoteType);
		}

		private void UnsubscribeFromSymbol(ISymbol symbol)
		{
			symbol.IsReadyChanged -= OnIsReadyChanged;
			symbol.QuotesChanged -= OnQuotesChanged;
			symbol.UpdatedEvent.RemoveListener(this);

			symbol.AskDirectionChanged -= OnAskDirectionChanged;
			symbol.BidDirectionChanged -= OnBidDirectionChanged;
		}

		public void Dispose()
		{
			UnsubscribeFromSymbol(Value);
		}
	}
}
