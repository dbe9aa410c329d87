/*
 * Calculates a minimum investment either for an existing follower or for a trader account paired
 * with a strategy provider. Both overloads are asynchronous and cancellable, and their results may
 * be null.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Conversions {
  public interface IMinInvestmentService {
    Task<decimal?> CalculateMinInvestment(IFollower follower, IPublicCancellationToken cancellationToken);
    Task<decimal?> CalculateMinInvestment(ICIdTraderAccount traderAccount, IStrategyProvider provider, IPublicCancellationToken cancellationToken);
  }
}
