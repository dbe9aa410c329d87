/*
 * Builds the blotter feed one page at a time. LoadPage asks six sources for a time range and adds
 * the page to _shown once all six have answered. Publish then copies _shown into Items. Live
 * events go through Receive into _pending and stay there until RequestUpdates merges them in. Each
 * Refresh bumps _generation, and every callback that captured an older value drops its result.
 * Work is sent to the main thread through OnMain, so the lists are changed on one thread.
 * _protections is the exception and has its own lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Autochartist;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.FxStreetNews;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.Copy.Roi;
using Common.Domain.EconomicCalendar;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.TradingCentral;
using Common.Domain.ValueSources;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Blotter
{
	/// <summary>
	/// The blotter's feed, newest first, a week a page: the hub's news, economic events, chart patterns and Trading Central
	/// targets (both terms), the signed-in account's deals from the trading server, and the user's copies (when copying began).
	/// While the feed is loaded, the account's executions (deals, changed protections, deposits and withdrawals), trading accounts
	/// newly linked to the user, new copies and copies stopped or started again arrive as newer items
	/// that wait until RequestUpdates (and are reported by Received). History ends at the first week that holds nothing.
	/// The whole feed loads again when the trader account changes. Requests made on another thread (the list's) run on the main one.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IBlotterItemRepository), typeof(BlotterItemRepository))]
	public class BlotterItemRepository : ReadyStatusProviderBase, IBlotterItemRepository
	{
		/// <summary>
		/// Width of each history page. Each RequestMoreHistory moves back one of these from
		/// _oldest.
		/// </summary>
		private static readonly TimeSpan Page = TimeSpan.FromDays(7);
		private readonly CIdCommunicator _hub;
		private readonly IServerCommunicator _server;
		private readonly ISymbolRepository _symbolRepository;
		private readonly IMainThreadDispatcher _mainThread;
		private readonly ITradingCentralTargetLoader _targets;
		private readonly IFollowerRepository _copies;
		private readonly ICopyAccountsRepository _copyAccounts;
		private readonly Func<IFollowerRoiService> _roiFactory;
		/// <summary>
		/// Last known status of each copy, by id. OnCopyUpdated compares against it to find a
		/// status change.
		/// </summary>
		private readonly Dictionary<long, FollowerStatus> _copyStatus = new Dictionary<long, FollowerStatus>();
		/// <summary>The stop loss and take profit each position had at its last execution, to tell what a change changed.</summary>
		private readonly Dictionary<long, (double? StopLoss, double? TakeProfit)> _protections = new Dictionary<long, (double? StopLoss, double? TakeProfit)>();
		/// <summary>
		/// Created on the first CopyItem call through the factory and reused after that.
		/// </summary>
		private IFollowerRoiService _roi;
		/// <summary>
		/// What the list sees. Publish rebuilds it from _shown only, so _pending stays hidden.
		/// </summary>
		private readonly RepositoryItemsCollection<IBlotterItem> _items = new RepositoryItemsCollection<IBlotterItem>();
		private readonly List<IBlotterItem> _shown = new List<IBlotterItem>();
		private readonly List<IBlotterItem> _pending = new List<IBlotterItem>();
		private readonly VariableValueSource<bool> _hasUpdates = new VariableValueSource<bool>();
		private readonly VariableValueSource<bool> _hasMoreHistory = new VariableValueSource<bool>(true);
		/// <summary>
		/// Start of the oldest page requested. LoadPage sets it before the page answers.
		/// </summary>
		private DateTime _oldest;
		/// <summary>
		/// Each Refresh increments this. Callbacks compare the value they captured and do nothing
		/// once it has moved on.
		/// </summary>
		private int _generation;
		private bool _isLoading;

		public BlotterItemRepository(CIdCommunicator hub, IServerCommunicator server, ISymbolRepository symbolRepository, IMainThreadDispatcher mainThread,
			ITradingCentralTargetLoader targets, IFollowerRepository copies, ICopyAccountsRepository copyAccounts, Func<IFollowerRoiService> roiFactory)
		{
			_targets = targets;
			_copies = copies;
			_copyAccounts = copyAccounts;
			_roiFactory = roiFactory;
			// These handlers go through OnMain, so copy events change the lists on the main
			// thread.
			_copies.Ready += () => OnMain(OnCopiesReady);
			_copies.Followers.ItemsAdded += added => OnMain(() => OnCopiesAdded(added));
			_copies.FollowerUpdated += copy => OnMain(() => OnCopyUpdated(copy));
			_mainThread = mainThread;
			_hub = hub;
			_server = server;
			_symbolRepository = symbolRepository;
			_server.CurrentTraderAccountChanged += Refresh;
			_server.RegisterCallback<ProtoExecutionEvent>((execution, _) => OnExecution(execution));
			_hub.RegisterCallback<ProtoCHTraderAccountUpdateEvent>((update, _) => OnAccountUpdate(update));
			Refresh();
		}

		public event Action IsLoadingChanged;

		/// <summary>A newer item (an execution, a copy's event) reported while the feed is loaded.</summary>
		public event Action<IBlotterItem> Received;

		public IRepositoryItems<IBlotterItem> Items => _items;

		public IValueSource<bool> HasUpdates => _hasUpdates;

		public IValueSource<bool> HasMoreHistory => _hasMoreHistory;

		public bool IsLoading
		{
			get => _isLoading;
			private set
			{
				// The event is raised only on a real change.
				if (_isLoading == value)
					return;
				_isLoading = value;
				IsLoadingChanged.Raise();
			}
		}

		public void RequestUpdates() => OnMain(() =>
		{
			// Add skips duplicates of the same kind and id and sorts newest first. Pending items
			// therefore slot into place by time, not at the top.
			Add(_shown, _pending);
			_pending.Clear();
			_hasUpdates.SetValue(false);
			Publish();
		});

		public void RequestMoreHistory() => OnMain(() =>
		{
			// Ignored while a page is loading or after an empty page ended history. The next page
			// is the week just before _oldest, ending at _oldest.
			if (!IsLoading && _hasMoreHistory.Value)
				LoadPage(_generation, _oldest - Page, _oldest);
		});

		public void Refresh() => OnMain(() =>
		{
			// Capturing the new value makes answers to any earlier pages still in flight fall
			// away.
			var generation = ++_generation;
			_shown.Clear();
			_pending.Clear();
			_hasUpdates.SetValue(false);
			_hasMoreHistory.SetValue(true);
			Publish();
			IsLoading = false;
			// The first page also holds the coming day's economic events.
			var now = DateTime.UtcNow;
			// For example, if now is the 10th at 12:00, the first page runs from the 3rd at 12:00
			// to the 11th at 12:00.
			LoadPage(generation, now - Page, now.AddDays(1));
		});

		private void OnMain(Action action)
		{
			// Runs inline when already on the main thread; otherwise it is queued there.
			if (_mainThread.CheckAccess())
				action();
			else
				_mainThread.ExecuteAsync(action);
		}

		/// <summary>Asks each source for the period; the page joins the feed when all have answered (a failed source gives nothing).</summary>
		private void LoadPage(int generation, DateTime from, DateTime to)
		{
			IsLoading = true;
			_oldest = from;
			var page = new List<IBlotterItem>();
			// One count for each source: news, calendar, chart patterns, targets, copies and
			// deals. Each branch below calls Done exactly once, including its empty fallbacks.
			var outstanding = 6;
			void Done(IEnumerable<IBlotterItem> items)
			{
				// A stale answer returns before counting, so an old page can never complete into
				// the new feed.
				if (generation != _generation)
					return;
				// Only items inside the page's own range are kept. News is requested only from
				// `from`, so newer news is cut off here and overlapping pages do not double up.
				page.AddRange(items.Where(i => i.UtcItemTime >= from && i.UtcItemTime < to));
				if (--outstanding > 0)
					return;
				Add(_shown, page);
				// A page with nothing in it ends history. Sources that failed count as empty too.
				_hasMoreHistory.SetValue(page.Count > 0);
				Publish();
				IsLoading = false;
				// From here on Receive accepts live items. Before the first page completes, they
				// are dropped.
				IsReady = true;
			}

			if (!_hub.IsReady)
			{
				// Signed out: nothing to ask (a request would open the hub connection).
				outstanding = 1;
				Done(Enumerable.Empty<IBlotterItem>());
				return;
			}

			var news = new ProtoCIDGetFXStreetNewsListReq { MinPublicationDate = TradingProtoConverter.ToTimestamp(from), ReturnData = ProtoCIDFXStreetNewsReturnData.SUMMARY_AND_HTML };
			_hub.SendRequestAsPromise(news).Completed += result =>
				Done((result.Response as ProtoCIDGetFXStreetNewsListRes)?.FxStreetNews.Select(ToNewsItem) ?? Enumerable.Empty<IBlotterItem>());

			var calendar = new ProtoCIDGetCalendarReq { FromTimestamp = TradingProtoConverter.ToTimestamp(from), ToTimestamp = TradingProtoConverter.ToTimestamp(to) };
			// The item id is a hash of the event id, with a missing id replaced by an empty string
			// first.
			_hub.SendRequestAsPromise(calendar).Completed += result =>
				Done((result.Response as ProtoCIDGetCalendarRes)?.News.Select(n => (IBlotterItem) new EconomicCalendarBlotterItem(
					(n.IdNews ?? string.Empty).GetHashCode(), TradingProtoConverter.ToUtcDateTime(n.Timestamp), "EconomicCalendar", new EconomicEventInfo(n)))
					?? Enumerable.Empty<IBlotterItem>());

			var account = _server.CurrentTraderAccount;
			if (account == null)
				Done(Enumerable.Empty<IBlotterItem>());
			else
				_hub.SendRequestAsPromise(new ProtoCIDGetAutochartistReq { BrokerName = account.BrokerName }).Completed += result =>
				{
					var patterns = (result.Response as ProtoCIDGetAutochartistRes)?.Pattern.ToList() ?? new List<ProtoCIDAutochartist>();
					// Patterns whose symbol is not found are dropped. Each one kept is paired with
					// its symbol model.
					WithSymbols(_symbolRepository.GetSeveralSymbolModelsByNames(patterns.Select(p => p.Symbol).Distinct().ToList(), PublicCancellationToken.None), patterns.Count,
						symbols => Done(patterns.Where(p => symbols.Any(s => s.Name == p.Symbol)).Select(p => (IBlotterItem) new AutochartistBlotterItem(
							(p.ResultUid ?? string.Empty).GetHashCode(), TradingProtoConverter.ToUtcDateTime(p.PatternEndTime), "Autochartist",
							AutochartistRepository.ToDomain(p), symbols.First(s => s.Name == p.Symbol)))));
				};

			// Targets are only loaded for a signed-in account. Without one, this source counts as
			// empty.
			if (account == null)
				Done(Enumerable.Empty<IBlotterItem>());
			else
				LoadTargets(Done);

			// Copies that are not loaded yet join the feed once they are (OnCopiesReady).
			LoadCopies(_copies.IsReady ? _copies.Followers.Where(c => c.StartCopyingUtcDateTime >= from && c.StartCopyingUtcDateTime < to).ToList() : new List<IFollower>(), Done);

			// Deals need both a ready trading server and an account. FromDeal is given null as its
			// second argument here.
			if (!_server.IsReady || account == null)
				Done(Enumerable.Empty<IBlotterItem>());
			else
				_server.SendRequestAsPromise(new ProtoDealListReq { FromTimestamp = TradingProtoConverter.ToTimestamp(from), ToTimestamp = TradingProtoConverter.ToTimestamp(to) })
					.Completed += result =>
				{
					var deals = (result.Response as ProtoDealListRes)?.Deal.ToList() ?? new List<ProtoDeal>();
					WithSymbols(_symbolRepository.GetSeveralSymbolModelsByIds(deals.Select(d => d.SymbolId).Distinct().ToList(), PublicCancellationToken.None), deals.Count,
						symbols => Done(deals.Where(d => symbols.Any(s => s.Id == d.SymbolId))
							.Select(d => TradeBlotterItems.FromDeal(d, null, symbols.First(s => s.Id == d.SymbolId), account))));
				};
		}

		/// <summary>The targets of both terms, each with its symbol (the alias is the symbol's name) and its direction at the symbol's bid.</summary>
		private async void LoadTargets(Action<IEnumerable<IBlotterItem>> done)
		{
			var data = new List<(ITradingCentralTargetData Data, TargetTerm Term)>();
			foreach (var term in new[] { TargetTerm.Intraday, TargetTerm.ShortTerm })
				data.AddRange((await _targets.LoadAsync(Array.Empty<string>(), term, CancellationToken.None)).Targets.Select(t => (t, term)));
			WithSymbols(_symbolRepository.GetSeveralSymbolModelsByNames(data.Select(t => t.Data.SymbolAlias).Distinct().ToList(), PublicCancellationToken.None), data.Count,
				symbols => done(data.Where(t => symbols.Any(s => s.Name == t.Data.SymbolAlias)).Select(t =>
				{
					var symbol = symbols.First(s => s.Name == t.Data.SymbolAlias);
					// The id is hashed from the alias, the term and the publish time, so the same
					// target in both terms gets distinct items.
					return (IBlotterItem) new TargetBlotterItem((t.Data.SymbolAlias + t.Term + t.Data.UtcPublishTime.Ticks).GetHashCode(), t.Data.UtcPublishTime, "Target",
						new TradingCentralTarget(t.Data, t.Term, symbol.Bid?.Value), symbol);
				})));
		}

		private async void LoadCopies(List<IFollower> copies, Action<IEnumerable<IBlotterItem>> done)
		{
			var items = new List<IBlotterItem>();
			foreach (var copy in copies)
				items.Add(await CopyItem(BlotterItemType.CopyFollowingCreated, copy, copy.StartCopyingUtcDateTime));
			done(items);
		}

		/// <summary>A copy's item with its returns since copying began.</summary>
		private async Task<IBlotterItem> CopyItem(BlotterItemType type, IFollower copy, DateTime utcTime)
		{
			_roi ??= _roiFactory();
			var rois = await _roi.GetRoiAsync(copy, StrategyRoiPeriod.All, DateTime.UtcNow, PublicCancellationToken.None);
			var allTimeRoi = await _roi.GetAllTimeRoiAsync(copy, PublicCancellationToken.None);
			// The copy's account is matched by trader login and may not be found. Missing returns
			// become an empty list, and a missing all-time return becomes 0.
			return CopyBlotterItems.Create(type, copy, _copyAccounts.Accounts.FirstOrDefault(a => a.TraderLogin == copy.TraderLogin), utcTime,
				rois ?? Array.Empty<Roi>(), allTimeRoi ?? 0);
		}

		/// <summary>The copies loaded after the feed's pages (or while they load) join them; their statuses are known from now on.</summary>
		private void OnCopiesReady()
		{
			// Statuses are recorded so later updates can be compared against them.
			foreach (var copy in _copies.Followers)
				_copyStatus[copy.Id] = copy.FollowerStatus;
			var generation = _generation;
			// Takes every copy started since the oldest page, newer ones included. Add drops any
			// the feed already shows.
			LoadCopies(_copies.Followers.Where(c => c.StartCopyingUtcDateTime >= _oldest).ToList(), items =>
			{
				if (generation != _generation)
					return;
				Add(_shown, items);
				Publish();
			});
		}

		private void OnCopiesAdded(IReadOnlyCollection<IFollower> added)
		{
			foreach (var copy in added.Where(c => !_copyStatus.ContainsKey(c.Id)))
			{
				_copyStatus[copy.Id] = copy.FollowerStatus;
				// Copies added before the repository is ready are only recorded here.
				// OnCopiesReady shows them later.
				if (_copies.IsReady)
					Receive(CopyItem(BlotterItemType.CopyFollowingCreated, copy, copy.StartCopyingUtcDateTime));
			}
		}

		private void OnCopyUpdated(IFollower copy)
		{
			// A copy with no recorded status yields no item. Otherwise StatusChange decides
			// whether the move from the old status to the new one gets an item type.
			var change = _copyStatus.TryGetValue(copy.Id, out var before) ? CopyBlotterItems.StatusChange(before, copy.FollowerStatus) : null;
			_copyStatus[copy.Id] = copy.FollowerStatus;
			if (change != null)
				Receive(CopyItem(change.Value, copy, DateTime.UtcNow));
		}

		/// <summary>A newer item of the loaded feed: it waits for RequestUpdates unless the feed holds it already.</summary>
		private async void Receive(Task<IBlotterItem> making)
		{
			var generation = _generation;
			var item = await making;
			// Dropped if the feed has not loaded, a Refresh happened while the item was being
			// built, the item is null, or one of the same kind and id is already shown or pending.
			if (!IsReady || generation != _generation || item == null || _shown.Concat(_pending).Any(i => i.ItemType == item.ItemType && i.DynamicAndNotUniqueId == item.DynamicAndNotUniqueId))
				return;
			_pending.Add(item);
			_hasUpdates.SetValue(true);
			Received?.Invoke(item);
		}

		private static void WithSymbols(Promises.IPromise<Symbols.Promises.GetSeveralSymbolModelsPromiseResult> promise, int count, Action<IReadOnlyCollection<ISymbol>> action)
		{
			if (count == 0)
			{
				// With nothing to look up, the action runs at once with no symbols instead of
				// waiting on the promise.
				action(Array.Empty<ISymbol>());
				return;
			}
			// A null result becomes an empty collection, so Done is still called and counted.
			promise.Completed += result => action(result.SymbolModels ?? (IReadOnlyCollection<ISymbol>) Array.Empty<ISymbol>());
		}

		private void OnExecution(ProtoExecutionEvent execution)
		{
			var account = _server.CurrentTraderAccount;
			var position = execution.Position;
			(double? StopLoss, double? TakeProfit)? before = null;
			if (position != null)
				lock (_protections)
				{
					// Null on a position's first execution. Otherwise it holds the protections
					// from that position's previous execution.
					before = _protections.TryGetValue(position.PositionId, out var known) ? known : ((double?, double?)?) null;
					// A stop loss or take profit of zero or less is stored as null, meaning none.
					_protections[position.PositionId] = (position.StopLoss > 0 ? position.StopLoss : (double?) null, position.TakeProfit > 0 ? position.TakeProfit : (double?) null);
				}
			if (execution.ExecutionType == ProtoExecutionType.DEPOSIT_WITHDRAW && execution.DepositWithdraw != null && account != null)
			{
				// Deposits and withdrawals need no symbol, so they skip the lookup below.
				OnMain(() => Receive(Task.FromResult(TradeBlotterItems.FromBalanceChange(execution.DepositWithdraw, account))));
				return;
			}
			// The symbol id is taken from the deal first, then the order's trade data, then the
			// position's.
			var symbolId = execution.Deal?.SymbolId ?? execution.Order?.TradeData?.SymbolId ?? position?.TradeData?.SymbolId;
			if (symbolId == null || account == null || !IsReady)
				return;
			var item = new TaskCompletionSource<IBlotterItem>();
			// Turns the symbol callback into a task for Receive. A missing symbol gives a null
			// item, which Receive drops.
			_symbolRepository.GetSymbolModelById(symbolId.Value, PublicCancellationToken.None).Completed += result =>
				item.SetResult(result.SymbolModel == null ? null : TradeBlotterItems.FromExecution(execution, result.SymbolModel, account, before));
			Receive(item.Task);
		}

		/// <summary>A trading account newly linked to the user (a new account, a new copy's account).</summary>
		private void OnAccountUpdate(ProtoCHTraderAccountUpdateEvent update)
		{
			// Only link actions that carry an account produce an item.
			if (update.Action != ProtoCHTraderAccountUpdateAction.LINK_TRADER_ACCOUNT || update.CtidTraderAccount == null)
				return;
			var account = update.CtidTraderAccount;
			// A registration timestamp of zero or less falls back to the current time.
			var time = account.TraderRegistrationTimestamp > 0 ? TradingProtoConverter.ToUtcDateTime(account.TraderRegistrationTimestamp) : DateTime.UtcNow;
			OnMain(() => Receive(Task.FromResult<IBlotterItem>(new AccountCreatedItem(account.CtidTraderAccountId, time, "AccountCreated", account.TraderLogin,
				account.Live, account.DepositCurrency, account.Leverage, (Common.Domain.Account.AccountType) account.TraderAccountType))));
		}

		private static IBlotterItem ToNewsItem(ProtoCIDFXStreetNews news)
		{
			var withImage = !string.IsNullOrEmpty(news.ImageUrl);
			// The item kind comes from two choices: crypto or financial feed, and with or without
			// an image.
			var type = news.FeedType == ProtoCIDFXStreetNewsFeed.CRYPTO_FEED
				? withImage ? BlotterItemType.CryptoNewsWithImage : BlotterItemType.CryptoNews
				: withImage ? BlotterItemType.FinancialNewsWithImage : BlotterItemType.FinancialNews;
			return new FxStreetNewsItem((news.NewsId ?? string.Empty).GetHashCode(), type, TradingProtoConverter.ToUtcDateTime(news.PublicationDate), type.ToString(),
				news.Title, news.ImageUrl, news.Summary, news.Html);
		}

		/// <summary>Adds the items that the list does not hold yet (same kind and id), newest first.</summary>
		private static void Add(List<IBlotterItem> list, IEnumerable<IBlotterItem> items)
		{
			foreach (var item in items)
				if (!list.Any(i => i.ItemType == item.ItemType && i.DynamicAndNotUniqueId == item.DynamicAndNotUniqueId))
					list.Add(item);
			// Sorted newest first by item time.
			list.Sort((a, b) => b.UtcItemTime.CompareTo(a.UtcItemTime));
		}

		private void Publish()
		{
			// Rebuilt from a copy of _shown, so later changes to _shown do not reach Items until
			// the next Publish.
			_items.Clear();
			_items.AddRange(_shown.ToList());
		}
	}
}
