/*
 * Gives a trader account both as a property and through an asynchronous cancellable getter; it
 * reports readiness and is disposable.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers {
  public interface IFollowerAccountProvider : IReadyStatusProvider, IDisposable {
    ICIdTraderAccount Account { get; }
    Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken);
  }
}
