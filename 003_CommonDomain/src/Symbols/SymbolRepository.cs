/*
 * Loads trading symbols from the server on demand and keeps exactly one Symbol object per id, so
 * updates and the quote feed reach everyone holding it. Requests return promises and are queued
 * until the connection, categories, assets and light symbols are all ready; UpdateState runs the
 * queue once they are. Get answers from the cache, asks the server only for ids not yet loaded,
 * and merges replies into existing objects. It completes the promise as success, partial or
 * failure depending on how many of the asked items were found. Name lookups first map names to ids
 * through the light symbols.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols.Promises;
using Common.Domain.Symbols.TradingSessions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// The live symbols: each asked for once from the trading server (by id; a name through the light symbols) and kept
    /// as one Symbol object, which the quote feed writes. Ready while the server connection and the reference data
    /// (categories, assets, light symbols) are; requests made before wait for it. Main thread only.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolRepository), typeof(SymbolRepository))]
    public class SymbolRepository : ReadyStatusProviderBase, ISymbolRepository
    {
        /// <summary>The server sends volumes in hundredths of a unit.</summary>
        private const decimal VolumeScale = 100m;

        private readonly IServerCommunicator _communicator;
        private readonly SymbolCategoryRepository _categories;
        private readonly IAssetRepository _assets;
        private readonly ILazyLightSymbolRepository _lightSymbols;
        /// <summary>
        /// One object per id, created on first load and never removed here, so references handed
        /// out stay current.
        /// </summary>
        private readonly Dictionary<long, Symbol> _symbols = new Dictionary<long, Symbol>();
        /// <summary>
        /// Requests made while not ready; once ready they are run in order and dropped from the
        /// list.
        /// </summary>
        private readonly List<Action> _waiting = new List<Action>();

        public SymbolRepository(IServerCommunicator communicator, SymbolCategoryRepository categories, IAssetRepository assets,
            ILazyLightSymbolRepository lightSymbols)
        {
            _communicator = communicator;
            _categories = categories;
            _assets = assets;
            _lightSymbols = lightSymbols;
            _communicator.IsReadyChanged += UpdateState;
            _categories.IsReadyChanged += UpdateState;
            _assets.IsReadyChanged += UpdateState;
            _lightSymbols.IsReadyChanged += UpdateState;
            // Evaluated once now, since the handlers above react only to later changes.
            UpdateState();
        }

        public event Action<IEnumerable<long>> SymbolsUpdated;

        /// <summary>The symbols loaded so far.</summary>
        public IEnumerable<ISymbol> LoadedSymbols => _symbols.Values;

        public bool TryGetLoaded(long symbolId, out Symbol symbol) => _symbols.TryGetValue(symbolId, out symbol);

        private void UpdateState()
        {
            // Light symbols are asked to load as soon as the connection is up, even before the
            // other sources are ready, because readiness below depends on them.
            if (_communicator.IsReady)
                _lightSymbols.LoadItemsIfNeeded();
            IsReady = _communicator.IsReady && _categories.IsReady && _assets.IsReady && _lightSymbols.IsReady;
            if (!IsReady)
                return;
            // Snapshot and clear before running, so an action that re-enters UpdateState or queues
            // more work neither changes the list being iterated nor runs twice.
            var waiting = _waiting.ToList();
            _waiting.Clear();
            foreach (var action in waiting)
                action();
        }

        public IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken) =>
            One(GetSeveralSymbolModelsByIds(new[] { symbolId }, cancellationToken));

        public IPromise<GetSymbolModelPromiseResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken) =>
            One(GetSeveralSymbolModelsByNames(new[] { symbolName }, cancellationToken));

        public IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByNames(IEnumerable<string> symbolNames, IPublicCancellationToken cancellationToken)
        {
            // Materialised once, so the caller's sequence is read a single time, before the
            // request waits.
            var names = symbolNames.ToList();
            var promise = new Promise<GetSeveralSymbolModelsPromiseResult>(cancellationToken);
            WhenReady(() =>
            {
                // The first light symbol with exactly that name is used and unknown names are
                // dropped. The total compared later is still the number of names, so ["A","B"]
                // with only A known completes as partial.
                var ids = names.Select(n => _lightSymbols.Symbols.FirstOrDefault(s => s.Name == n)).Where(s => s != null).Select(s => s.Id).ToList();
                Get(ids, names.Count, promise);
            });
            return promise;
        }

        public IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByIds(IEnumerable<long> symbolIds, IPublicCancellationToken cancellationToken)
        {
            var ids = symbolIds.ToList();
            var promise = new Promise<GetSeveralSymbolModelsPromiseResult>(cancellationToken);
            // Duplicates stay in ids and count towards the asked total, so [5,5] for a loaded
            // symbol succeeds with that symbol listed twice.
            WhenReady(() => Get(ids, ids.Count, promise));
            return promise;
        }

        /// <summary>
        /// This lookup and the Autochartist one below always complete at once as failed with
        /// SymbolNotFound; no alias is searched.
        /// </summary>
        public IPromise<GetSymbolModelPromiseResult> GetSymbolByTradingCentralAlias(string symbolAlias, IPublicCancellationToken cancellationToken) =>
            new Promise<GetSymbolModelPromiseResult>(GetSymbolModelPromiseResult.CreateFailed(GetSymbolError.SymbolNotFound));

        public IPromise<GetSymbolModelPromiseResult> GetSymbolByAutochartistAlias(string symbolAlias, IPublicCancellationToken cancellationToken) =>
            new Promise<GetSymbolModelPromiseResult>(GetSymbolModelPromiseResult.CreateFailed(GetSymbolError.SymbolNotFound));

        private void WhenReady(Action action)
        {
            if (IsReady)
                action();
            else
                _waiting.Add(action);
        }

        /// <summary>Answers from the loaded symbols, asking the server for the others; partial when some do not exist.</summary>
        private void Get(List<long> ids, int asked, Promise<GetSeveralSymbolModelsPromiseResult> promise)
        {
            // Distinct, so a repeated id is requested only once; the found items are later counted
            // against ids with their repeats.
            var missing = ids.Where(id => !_symbols.ContainsKey(id)).Distinct().ToList();
            // Reads the cache when called, so it also sees symbols the reply just added. All found
            // gives success, none gives failure, and some gives partial with both the symbols and
            // the error.
            void Complete()
            {
                var found = ids.Where(_symbols.ContainsKey).Select(id => (ISymbol) _symbols[id]).ToList();
                promise.RaiseCompleted(found.Count == asked ? GetSeveralSymbolModelsPromiseResult.CreateSuccess(found)
                    : found.Count == 0 ? GetSeveralSymbolModelsPromiseResult.CreateFailed(GetSymbolError.SymbolNotFound)
                    : GetSeveralSymbolModelsPromiseResult.CreatePartial(found, GetSymbolError.SymbolNotFound));
            }

            // When everything is already loaded, the promise completes synchronously without
            // contacting the server.
            if (missing.Count == 0)
            {
                Complete();
                return;
            }

            var request = new ProtoSymbolByIdReq();
            request.SymbolId.AddRange(missing);
            // Ids absent from the reply stay missing and lower the found count; a failed request
            // completes the promise as failed with Other.
            _communicator.SendRequest<ProtoSymbolByIdRes>(request, reply =>
            {
                var updated = new List<long>();
                foreach (var protoSymbol in reply.Symbol)
                {
                    var symbol = Create(protoSymbol);
                    // A symbol already present, for example loaded by an overlapping request, is
                    // updated in place rather than replaced, so holders keep the same object. Only
                    // such symbols are reported through SymbolsUpdated.
                    if (_symbols.TryGetValue(symbol.Id, out var existing))
                    {
                        existing.Update(symbol);
                        updated.Add(symbol.Id);
                    }
                    else
                        _symbols[symbol.Id] = symbol;
                }
                if (updated.Count > 0)
                    SymbolsUpdated.Raise(updated);
                Complete();
            }, error => promise.RaiseCompleted(GetSeveralSymbolModelsPromiseResult.CreateFailed(GetSymbolError.Other)));
        }

        private static IPromise<GetSymbolModelPromiseResult> One(IPromise<GetSeveralSymbolModelsPromiseResult> several)
        {
            var promise = new Promise<GetSymbolModelPromiseResult>();
            // Takes the first symbol of the several-result. If there is none, it passes on that
            // result's error, or SymbolNotFound when the result has none.
            several.Completed += result => promise.RaiseCompleted(result.SymbolModels?.FirstOrDefault() is { } symbol
                ? GetSymbolModelPromiseResult.CreateSuccess(symbol)
                : GetSymbolModelPromiseResult.CreateFailed(result.Error ?? GetSymbolError.SymbolNotFound));
            return promise;
        }

        private Symbol Create(ProtoSymbol s)
        {
            var category = _categories.GetCategoryByIdOrDefault(s.SymbolCategoryId, s.Name, s.SymbolId);
            // Lot size comes in hundredths like the volumes, so 10000000 becomes 100000.
            var lotSize = s.LotSize / VolumeScale;
            IAsset Asset(long id)
            {
                IAsset asset = null;
                // The asset is used only if Completed fires during this subscription; otherwise a
                // placeholder currency asset built from the id with empty texts takes its place.
                _assets.GetAssetByIdAsync(id, default).Completed += r => asset = r.Asset;
                return asset ?? new Asset(new AssetInfo(id, string.Empty, 2), string.Empty, string.Empty, string.Empty, AssetType.Currency, false, false, false);
            }

            // Several settings are fixed rather than read from the reply: the commission and
            // minimum commission types, an administrative charge of 0, a UTC schedule, full access
            // trading, distances and swaps in points, not archived, and no futures settings or
            // holidays. Lots constraints are null, so Symbol derives them itself. Grace period
            // days are clamped to 0–100, a leverage id of 0 becomes null, and the update timestamp
            // is read as Unix milliseconds.
            return new Symbol(s.SymbolId, s.Name, category.AssetClass, category,
                new VolumeConstraints(s.MinVolume / VolumeScale, s.MaxVolume / VolumeScale, s.StepVolume / VolumeScale, lotSize),
                new SizeConstraints(s.MinStake / VolumeScale, s.MaxStake / VolumeScale, s.StepStake / VolumeScale),
                new DigitsInfo(s.Digits, s.PipPosition),
                s.Schedule.Select(i => (ISymbolTradingInterval) new SymbolTradingInterval((int) i.StartSecond, (int) i.EndSecond)).ToArray(),
                Asset(s.BaseAssetId), Asset(s.QuoteAssetId), s.Enabled, s.Description ?? string.Empty, (decimal) s.SortingNumber,
                s.MeasurementUnits ?? string.Empty, new SymbolSwap((decimal) s.SwapLong, (decimal) s.SwapShort, DayOf(s.SwapRollover3Days), DayOf(s.RolloverCommission3Days)),
                s.Commission, lotSize, CommissionType.UsdPerMillionUsdVolume, s.MinCommission, s.MinCommissionAsset ?? string.Empty, MinCommissionType.Asset,
                s.Favorite, s.EnableShortSelling, s.Tags ?? string.Empty, s.InternalAlias ?? string.Empty,
                DateTimeOffset.FromUnixTimeMilliseconds(s.UtcLastUpdateTimestamp).UtcDateTime, s.GuaranteedStopLoss, 0m, new GracePeriod(Math.Clamp(s.SkipRolloverDays, 0, 100)),
                TimeZoneInfo.Utc, s.LeverageId == 0 ? (long?) null : s.LeverageId, TradingMode.FullAccess, s.EnableTrading,
                s.TpDistance, s.SlDistance, s.GslDistance, s.GslCharge, SymbolDistanceType.DistanceInPoints, s.GslScheduleId, SwapCalculationType.Points, null,
                s.TradingCentralAlias ?? string.Empty, s.AutochartistAlias ?? string.Empty, false, s.PnlConversionFeeRate, new EmptySymbolFuturesSettings(),
                Array.Empty<ISymbolHoliday>(), s.BbspAlias ?? string.Empty);
        }

        /// <summary>
        /// NONE maps to null. Any other value takes its enum number modulo 7 as a DayOfWeek, so 7
        /// becomes Sunday (0) and 1 becomes Monday.
        /// </summary>
        private static DayOfWeek? DayOf(ProtoDayOfWeek day) => day == ProtoDayOfWeek.NONE ? (DayOfWeek?) null : (DayOfWeek) ((int) day % 7);
    }
}
