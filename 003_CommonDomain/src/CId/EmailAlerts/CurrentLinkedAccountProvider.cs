/*
 * Tracks which linked account matches the current trader account and exposes the match as a value
 * source. UpdateState runs once in the constructor and again whenever the repository's account
 * list changes, its readiness changes, or the current trader account changes. The value is null
 * while there is no current trader account or the repository is not ready, and also when no linked
 * account has the same login. Dispose removes the three subscriptions, which keep this provider
 * attached to both sources until then.
 */
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.CId.EmailAlerts;

[Export(typeof(ICurrentLinkedAccountProvider))]
public sealed class CurrentLinkedAccountProvider : ICurrentLinkedAccountProvider
{
    private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
    private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

    private readonly VariableValueSource<ICIdTraderAccount> _currentLinkedAccount =
        new VariableValueSource<ICIdTraderAccount>();

    public CurrentLinkedAccountProvider(ICurrentTraderAccountProvider currentTraderAccountProvider,
        ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
    {
        _currentTraderAccountProvider = currentTraderAccountProvider;
        _loginableLinkedAccountRepository = loginableLinkedAccountRepository;

        _loginableLinkedAccountRepository.Accounts.Changed += UpdateState;
        _currentTraderAccountProvider.CurrentTraderAccountChanged += UpdateState;
        _loginableLinkedAccountRepository.IsReadyChanged += UpdateState;

        // The initial call sets the value right away instead of waiting for the first event.
        UpdateState();
    }

    public IValueSource<ICIdTraderAccount> CurrentLinkedAccount => _currentLinkedAccount;

    private void UpdateState()
    {
        // Any event that arrives before the repository is ready, or while no trader account is
        // current, clears the value.
        if (_currentTraderAccountProvider.CurrentTraderAccount == null || !_loginableLinkedAccountRepository.IsReady)
        {
            _currentLinkedAccount.SetValue(null);
            return;
        }

        // The match is by TraderLogin; if several linked accounts share a login, the first one in
        // the list is used.
        _currentLinkedAccount.SetValue(_loginableLinkedAccountRepository.Accounts.FirstOrDefault(a =>
            a.TraderLogin == _currentTraderAccountProvider.CurrentTraderAccount.TraderLogin));
    }

    public void Dispose()
    {
        _loginableLinkedAccountRepository.Accounts.Changed -= UpdateState;
        _currentTraderAccountProvider.CurrentTraderAccountChanged -= UpdateState;
        _loginableLinkedAccountRepository.IsReadyChanged -= UpdateState;
    }
}
