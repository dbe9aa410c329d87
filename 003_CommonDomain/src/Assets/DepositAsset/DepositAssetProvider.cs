using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Common.Domain.User;
using Core.Container.Attributes;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// The asset of the deposit currency of the trader account signed in to, found by its name among the
    /// trading server's assets; ready once found, not ready while there is no account or the assets are loading.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDepositAssetProvider))]
    public class DepositAssetProvider : ReadyStatusProviderBase, IDepositAssetProvider
    {
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IAssetRepository _assets;

        public DepositAssetProvider(ICurrentTraderAccountProvider currentTraderAccountProvider, IAssetRepository assets)
        {
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _assets = assets;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += Update;
            _assets.IsReadyChanged += Update;
            Update();
        }

        public IAsset DepositAsset { get; private set; }

        private void Update()
        {
            IsReady = false;
            DepositAsset = null;
            var account = _currentTraderAccountProvider.CurrentTraderAccount;
            if (account == null || !_assets.IsReady)
                return;
            _assets.GetAssetByNameAsync(account.DepositCurrency, CancellationToken.None).Completed += result =>
            {
                if (_currentTraderAccountProvider.CurrentTraderAccount != account || result.Asset == null)
                    return;
                DepositAsset = result.Asset;
                IsReady = true;
            };
        }
    }
}
