/*
 * Loads a conversion rate between two deposit infos, or from one deposit info into USD. Both calls
 * are asynchronous and cancellable, and their results are nullable, so callers must handle a
 * missing rate.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Conversions {
  public interface IConversionRateService {
    Task<decimal?> LoadConversionRateAsync(ConversionRateDepositInfo from, ConversionRateDepositInfo to, IPublicCancellationToken cancellationToken);
    Task<decimal?> LoadConversionRateToUsdAsync(ConversionRateDepositInfo from, IPublicCancellationToken cancellationToken);
  }
}
