using System;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// Converts an amount in the deposit currency of the account signed in to into USD: one to one for
    /// a USD account, else at the rate of the hub's last balance and balance in USD of the account.
    /// </summary>
    [Export(typeof(IFluidOnBoardingDepositToUsdExchangerDecorator), InstanceKind.PerDependency)]
    public sealed class DepositToUsdExchangerDecorator : IFluidOnBoardingDepositToUsdExchangerDecorator
    {
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly LinkedAccountRepository _accounts;
        private ICIdTraderAccount _account;

        public DepositToUsdExchangerDecorator(ICurrentTraderAccountProvider currentTraderAccountProvider, LinkedAccountRepository accounts)
        {
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _accounts = accounts;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += OnAccountChanged;
            OnAccountChanged();
        }

        private decimal? Rate => _account == null ? null : _account.DepositCurrency == "USD" ? 1 : _accounts.UsdRate(_account);

        public bool CanExchange => Rate != null;

        public decimal Exchange(decimal amount) => amount * Rate.Value;

        public event Action Changed;

        private void OnAccountChanged()
        {
            if (_account != null)
                _account.Updated -= RaiseChanged;
            _account = _currentTraderAccountProvider.CurrentTraderAccount;
            if (_account != null)
                _account.Updated += RaiseChanged;
            RaiseChanged();
        }

        private void RaiseChanged() => Changed.Raise();

        public void Dispose()
        {
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= OnAccountChanged;
            if (_account != null)
                _account.Updated -= RaiseChanged;
        }
    }
}
