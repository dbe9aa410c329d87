using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A symbol's leverage. The trading server's symbols name no dynamic leverage (LeverageId), so a symbol's leverage
    /// is the current trading account's; ready while the trading connection is.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDynamicLeverageRepository))]
    public class DynamicLeverageRepository : ReadyStatusProviderBase, IDynamicLeverageRepository
    {
        private readonly IServerCommunicator _communicator;

        public DynamicLeverageRepository(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += () => IsReady = _communicator.IsReady;
            IsReady = _communicator.IsReady;
        }

        public IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbolModel) =>
            new Promise<DynamicLeveragePromiseResult>(_communicator.CurrentTraderAccount is { } account
                ? new DynamicLeveragePromiseResult(account.Leverage)
                : new DynamicLeveragePromiseResult(new Connection.Error("NoAccount", "No trading account is signed in")));
    }
}
