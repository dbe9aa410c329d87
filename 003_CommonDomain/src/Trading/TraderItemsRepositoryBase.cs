/*
 * Keeps a connection-bound list of trader items built from server messages. On each connection
 * Ready it requests the list, loads the symbols of the listed items, subscribes to their quotes,
 * creates the items and becomes ready. On NotReady it empties the list and stops being ready. A
 * generation counter, bumped by every Load and Clear, lets the asynchronous replies and symbol
 * loads from an earlier connection be dropped. Subclasses supply the request, parsing, ids and
 * item creation, and handle execution events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Instrumentation;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading
{
	/// <summary>
	/// Items of the signed-in trader account that the trading server lists and then changes through its execution
	/// events (positions, pending orders): loaded each time the connection becomes ready, emptied when it is lost.
	/// Ready once the list has arrived; each item is made once its symbol is known, whose quotes are then subscribed to.
	/// </summary>
	public abstract class TraderItemsRepositoryBase<TItem, TProto> : ReadyStatusProviderBase where TItem : class, IDomainObjectWithId
	{
		protected readonly IServerCommunicator Communicator;
		private readonly ISymbolRepository _symbolRepository;
		private readonly IQuoteSubscriptionService _quoteSubscriptionService;
		private readonly IQuotesUpdatingService _quotesUpdatingService;
		private readonly IDisposable _executionSubscription;
		private bool _isLoading;
		/// <summary>
		/// Every asynchronous callback checks this number. A mismatch means Load or Clear has run
		/// since, so the callback's data is stale.
		/// </summary>
		private int _generation;

		protected TraderItemsRepositoryBase(IServerCommunicator communicator, ISymbolRepository symbolRepository, IQuoteSubscriptionService quoteSubscriptionService, IQuotesUpdatingService quotesUpdatingService)
		{
			Communicator = communicator;
			_symbolRepository = symbolRepository;
			_quoteSubscriptionService = quoteSubscriptionService;
			_quotesUpdatingService = quotesUpdatingService;
			Communicator.Ready += Load;
			Communicator.NotReady += Clear;
			_executionSubscription = Communicator.RegisterCallback<ProtoExecutionEvent>((executionEvent, _) => OnExecutionEvent(executionEvent));
			// Handles the case where the connection is already up when the repository is created,
			// since the Ready event would not come again.
			if (Communicator.IsReady)
				Load();
		}

		public event Action IsLoadingChanged;

		public IRepositoryItems<TItem> Items => ItemsCollection;

		public bool IsLoading
		{
			get => _isLoading;
			private set
			{
				// Raises IsLoadingChanged only on a real change.
				if (_isLoading == value)
					return;
				_isLoading = value;
				IsLoadingChanged.Raise();
			}
		}

		protected RepositoryItemsCollection<TItem> ItemsCollection { get; } = new RepositoryItemsCollection<TItem>();

		/// <summary>
		/// 0 when no trader account is selected.
		/// </summary>
		protected long TraderId => Communicator.CurrentTraderAccount?.TraderId ?? 0;

		protected abstract object CreateListRequest();

		protected abstract IEnumerable<TProto> ListOf(object response);

		protected abstract long SymbolIdOf(TProto proto);

		protected abstract TItem Create(TProto proto, ISymbol symbol);

		/// <summary>Called when the whole list has been taken.</summary>
		protected virtual void OnListReceived()
		{
		}

		/// <summary>Called before an item leaves the list.</summary>
		protected virtual void OnRemoving(TItem item)
		{
		}

		protected abstract void OnExecutionEvent(ProtoExecutionEvent executionEvent);

		public TItem Find(long id) => ItemsCollection.FirstOrDefault(item => item.Id == id);

		private void Load()
		{
			var generation = ++_generation;
			IsLoading = true;
			Communicator.SendRequestAsPromise(CreateListRequest()).Completed += result => OnListReplied(generation, result);
		}

		private void OnListReplied(int generation, PromiseResultWithResponse result)
		{
			// A failed request ends loading but leaves IsReady unchanged.
			if (generation != _generation)
				return;
			if (!result.Succeed)
			{
				IsLoading = false;
				return;
			}
			var protos = ListOf(result.Response).ToList();
			WithSymbols(protos.Select(SymbolIdOf), symbols =>
			{
				// Checked again because the symbol load is asynchronous as well.
				if (generation != _generation)
					return;
				// Items whose symbol could not be found are skipped. So are items that an
				// execution event has already added in the meantime.
				ItemsCollection.AddRange(protos.Where(p => symbols.ContainsKey(SymbolIdOf(p)) && Find(IdOf(p)) == null)
					.Select(p => Create(p, symbols[SymbolIdOf(p)])).ToList());
				IsLoading = false;
				// IsReady is set before OnListReceived, so its handlers see a ready repository.
				IsReady = true;
				OnListReceived();
			});
		}

		protected abstract long IdOf(TProto proto);

		/// <summary>Adds the item made from the report once its symbol is known, unless one with its id is there by then.</summary>
		protected void AddWhenSymbolKnown(TProto proto, Action<TItem> added)
		{
			// Takes the current generation without bumping it, so a later Load or Clear drops this
			// add.
			var generation = _generation;
			WithSymbols(new[] { SymbolIdOf(proto) }, symbols =>
			{
				if (generation != _generation || !symbols.TryGetValue(SymbolIdOf(proto), out var symbol) || Find(IdOf(proto)) != null)
					return;
				var item = Create(proto, symbol);
				ItemsCollection.Add(item);
				added?.Invoke(item);
			});
		}

		protected void Remove(TItem item)
		{
			OnRemoving(item);
			ItemsCollection.Remove(item);
		}

		private void WithSymbols(IEnumerable<long> symbolIds, Action<Dictionary<long, ISymbol>> action)
		{
			// Duplicate ids are requested once. With no ids the action runs at once,
			// synchronously, and never touches the symbol repository.
			var ids = symbolIds.Distinct().ToList();
			if (ids.Count == 0)
			{
				action(new Dictionary<long, ISymbol>());
				return;
			}
			_symbolRepository.GetSeveralSymbolModelsByIds(ids, PublicCancellationToken.None).Completed += result =>
			{
				// A null result is treated as no symbols, and duplicate symbols keep the first of
				// each id.
				var symbols = (result.SymbolModels ?? Array.Empty<ISymbol>()).GroupBy(s => s.Id).ToDictionary(g => g.Key, g => g.First());
				if (symbols.Count > 0)
				{
					// Quotes are set up and subscribed only when at least one symbol was found.
					_quotesUpdatingService.EnsureInitialized();
					_quoteSubscriptionService.SubscribeTo(symbols.Keys.ToArray());
				}
				action(symbols);
			};
		}

		private void Clear()
		{
			// Bumping first makes any reply still on its way ignore this connection. Each item
			// gets OnRemoving before the list empties, iterating over a copy of the collection.
			_generation++;
			IsReady = false;
			IsLoading = false;
			foreach (var item in ItemsCollection.ToList())
				OnRemoving(item);
			ItemsCollection.Clear();
		}

		/// <summary>
		/// Only detaches from the communicator; the items stay as they are.
		/// </summary>
		public virtual void Dispose()
		{
			Communicator.Ready -= Load;
			Communicator.NotReady -= Clear;
			_executionSubscription.Dispose();
		}
	}
}
