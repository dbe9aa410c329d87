/*
 * Holds the symbols loaded for the current server session in four lookup tables, keyed by id,
 * name, and the Trading Central and Autochartist aliases; symbols are added one at a time through
 * Add. Readiness follows the server connection status provider: it is copied at construction and
 * again on each Authenticated event. A NotReady event sets readiness to false and empties every
 * table, so symbols from an earlier session are not served. Dispose detaches both handlers but
 * leaves the tables as they are.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Common.Domain.Repositories
{
    [Export(InstanceKind.SingleInstance, typeof(ILoadedSymbolStorage))]
    public class LoadedSymbolStorage : ReadyStatusProviderBase, ILoadedSymbolStorage
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LoadedSymbolStorage");

        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        /// <summary>
        /// The two alias tables hold only enabled symbols, and a later enabled symbol with the same
        /// alias overwrites an earlier one.
        /// </summary>
        private readonly Dictionary<string, ISymbol> _symbolByAutochartistAlias = new Dictionary<string, ISymbol>();
        private readonly Dictionary<long, ISymbol> _symbolById = new Dictionary<long, ISymbol>();
        private readonly Dictionary<string, ISymbol> _symbolByName = new Dictionary<string, ISymbol>();
        private readonly Dictionary<string, ISymbol> _symbolByTradingCentralAlias = new Dictionary<string, ISymbol>();

        public LoadedSymbolStorage(IServerConnectionStatusProvider serverConnectionStatusProvider)
            : base(ThreadKind.Main)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
            _serverConnectionStatusProvider.NotReady += OnConnectionStatusProviderNotReady;
            IsReady = _serverConnectionStatusProvider.IsReady;
        }

        [CanBeNull]
        public ISymbol TryGetLoadedSymbolById(long symbolId)
        {
            return _symbolById.GetItemOrDefault(symbolId);
        }

        [CanBeNull]
        public ISymbol TryGetLoadedSymbolByName([CanBeNull] string symbolName)
        {
            // Null is checked here because Dictionary.TryGetValue throws on a null key.
            return symbolName == null
                ? null
                : _symbolByName.TryGetValue(symbolName, out var symbolModel)
                    ? symbolModel
                    : null;
        }

        [CanBeNull]
        public ISymbol TryGetLoadedSymbolByTradingCentralAlias(string symbolAlias)
        {
            return _symbolByTradingCentralAlias.GetItemOrDefault(symbolAlias);
        }

        [CanBeNull]
        public ISymbol TryGetLoadedSymbolByAutochartistAlias(string symbolAlias)
        {
            return _symbolByAutochartistAlias.GetItemOrDefault(symbolAlias);
        }

        /// <summary>
        /// Adding a second symbol with the same id throws, because Dictionary.Add rejects
        /// duplicate keys; a duplicate name is logged and the later symbol replaces the earlier one by name.
        /// </summary>
        public void Add(ISymbol symbolModel)
        {
            if (_symbolByName.ContainsKey(symbolModel.Name))
            {
                // The log shows the incoming id first and the existing id second; the existing id
                // is read before the overwrite below.
                _logger.Info($"Duplicate symbol name detected, name {symbolModel.Name}, ids: {symbolModel.Id}, {_symbolByName[symbolModel.Name].Id}");
            }
            _symbolByName[symbolModel.Name] = symbolModel;
            _symbolById.Add(symbolModel.Id, symbolModel);
            // Disabled symbols stay reachable by name and id but are not indexed by either alias.
            if (symbolModel.IsEnabled)
            {
                _symbolByTradingCentralAlias[symbolModel.TradingCentralAlias] = symbolModel;
                _symbolByAutochartistAlias[symbolModel.AutochartistAlias] = symbolModel;
            }
        }

        private void OnConnectionStatusProviderNotReady()
        {
            IsReady = false;
            _symbolByName.Clear();
            _symbolById.Clear();
            _symbolByAutochartistAlias.Clear();
            _symbolByTradingCentralAlias.Clear();
        }

        private void OnAuthenticated(AuthenticatedArgs args)
        {
            // The tables are not touched here; they gain entries only through Add.
            IsReady = _serverConnectionStatusProvider.IsReady;
        }

        public void Dispose()
        {
            // Unsubscribing both handlers stops later connection events from clearing the tables
            // or changing the readiness of a disposed instance.
            _serverConnectionStatusProvider.NotReady -= OnConnectionStatusProviderNotReady;
            _serverConnectionStatusProvider.Authenticated -= OnAuthenticated;
        }
    }
}
