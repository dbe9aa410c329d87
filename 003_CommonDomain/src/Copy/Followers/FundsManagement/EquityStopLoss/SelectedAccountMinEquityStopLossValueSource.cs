/*
 * Computes the smallest equity stop-loss allowed for the account currently selected for copying.
 * It recomputes asynchronously whenever the selection changes and once at construction. Each
 * update loads the account's conversion rate to USD and multiplies it by 0.05, and the value is
 * null while no account is selected. Dispose detaches the selection handler before disposing the
 * base.
 */
using System.Threading.Tasks;

using Common.Domain.Async;
using Common.Domain.Copy.Conversions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.ValueSources;

using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public sealed class SelectedAccountMinEquityStopLossValueSource : AsynchronouslyUpdatedValueSource<decimal?>, IMinEquityStopLossValueSource
    {
        private readonly IConversionRateService _conversionRateService;
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public SelectedAccountMinEquityStopLossValueSource(ISelectedAccountProvider selectedAccountProvider, IConversionRateService conversionRateService,
                                                           ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(singularAsyncOperationFactory)
        {
            _selectedAccountProvider = selectedAccountProvider;
            _conversionRateService = conversionRateService;

            _selectedAccountProvider.SelectedAccountChanged += RequestUpdate;

            RequestUpdate();
        }

        /// <summary>
        /// Example: a rate of 0.8 yields 0.8 × 0.05 = 0.04; the same formula is used for existing
        /// followers.
        /// </summary>
        protected override async Task<decimal?> UpdateValueAsync(IPublicCancellationToken cancellationToken)
        {
            var cIdTraderAccount = _selectedAccountProvider.SelectedAccount;
            if (cIdTraderAccount == null)
            {
                return null;
            }

            return await _conversionRateService.LoadConversionRateToUsdAsync(cIdTraderAccount.ToConversionRateDepositInfo(), cancellationToken).ConfigureAwait(false) * 0.05m;
        }

        public override void Dispose()
        {
            _selectedAccountProvider.SelectedAccountChanged -= RequestUpdate;

            base.Dispose();
        }
    }
}
