/*
 * Turns an account's parameterless Updated event into UpdatedWithSender, which passes the account
 * along. The wrapper subscribes in its constructor and unsubscribes in Dispose, so each wrapper
 * must be disposed to detach it from the account.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.CId.Account;

public static class NotifyUpdatedExtensions
{
    /// <summary>
    /// Each call creates a new wrapper with its own subscription.
    /// </summary>
    public static NotifyUpdatedWithSenderWrapper AsUpdatedWithSender(this ICIdTraderAccount cidTraderAccount)
    {
        return new NotifyUpdatedWithSenderWrapper(cidTraderAccount);
    }
}

public sealed class NotifyUpdatedWithSenderWrapper : IDisposable
{
    private readonly ICIdTraderAccount _cidTraderAccount;

    public NotifyUpdatedWithSenderWrapper(ICIdTraderAccount cidTraderAccount)
    {
        _cidTraderAccount = cidTraderAccount;
        _cidTraderAccount.Updated += OnUpdated;
    }

    public event Action<ICIdTraderAccount> UpdatedWithSender;

    private void OnUpdated()
    {
        UpdatedWithSender.Raise(_cidTraderAccount);
    }

    public void Dispose()
    {
        _cidTraderAccount.Updated -= OnUpdated;
    }
}
