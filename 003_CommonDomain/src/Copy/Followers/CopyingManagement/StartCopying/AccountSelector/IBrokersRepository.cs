/*
 * Holds broker account selector items as repository items and reports readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
  public interface IBrokersRepository: IReadyStatusProvider {
    IRepositoryItems<BrokerAccountSelectorItem> Items { get; }
  }
}
