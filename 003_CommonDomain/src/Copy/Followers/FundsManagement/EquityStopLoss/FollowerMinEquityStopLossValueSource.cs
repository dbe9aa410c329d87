/*
 * Computes the smallest equity stop-loss allowed for an existing follower and recomputes it
 * asynchronously whenever the follower provider becomes ready or its item is updated or replaced.
 * Each update resolves the follower's trading account through a short-lived account provider. It
 * then loads that account's conversion rate to USD and multiplies it by 0.05. The base class runs
 * updates through the singular async operation factory, and Dispose detaches both triggers.
 */
using System.Threading.Tasks;

using Common.Domain.Async;
using Common.Domain.Copy.Conversions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Common.Domain.ValueSources;

using Core.Container;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public sealed class FollowerMinEquityStopLossValueSource : AsynchronouslyUpdatedValueSource<decimal?>, IMinEquityStopLossValueSource
    {
        private readonly IConversionRateService _conversionRateService;
        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;

        public FollowerMinEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider, IConversionRateService conversionRateService,
                                                    ISingularAsyncOperationFactory singularAsyncOperationFactory,
                                                    IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory)
            : base(singularAsyncOperationFactory)
        {
            _followerProvider = followerProvider;
            _conversionRateService = conversionRateService;
            _followerAccountProviderFactory = followerAccountProviderFactory;

            _followerProvider.Ready += RequestUpdate;
            _followerProvider.ItemUpdatedOrReplaced += RequestUpdate;

            // The first calculation is requested immediately so a value appears without waiting
            // for a provider event.
            RequestUpdate();
        }

        protected override async Task<decimal?> UpdateValueAsync(IPublicCancellationToken cancellationToken)
        {
            // Yields null instead of a number while no follower is available, so consumers treat
            // the minimum as unknown.
            if (_followerProvider.IsNotReady() || _followerProvider.Item == null)
            {
                return null;
            }

            // The account provider is created per update and disposed once the rate has been
            // loaded.
            using (var accountProvider = _followerAccountProviderFactory.Create(_followerProvider.Item))
            {
                var cIdTraderAccount = await accountProvider.GetAsync(cancellationToken).ConfigureAwait(false);
                // Example: a loaded rate of 1.25 gives a minimum of 1.25 × 0.05 = 0.0625.
                return await _conversionRateService.LoadConversionRateToUsdAsync(cIdTraderAccount.ToConversionRateDepositInfo(), cancellationToken).ConfigureAwait(false) * 0.05m;
            }
        }

        public override void Dispose()
        {
            _followerProvider.Ready -= RequestUpdate;
            _followerProvider.ItemUpdatedOrReplaced -= RequestUpdate;

            base.Dispose();
        }
    }
}
