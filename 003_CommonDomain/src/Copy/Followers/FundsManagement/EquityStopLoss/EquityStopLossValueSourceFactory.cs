/*
 * Creates the value sources that bound an equity stop-loss. It builds a maximum source for a
 * follower, and a minimum source for either an existing follower or the account currently selected
 * for a new copy. The factory holds the shared dependencies injected once and passes only what
 * each kind needs. Maximum sources get the equity and currency-digit factories, and minimum
 * sources get the conversion-rate service and the singular async operation factory. Every call
 * returns a new instance that subscribes to its provider, so the caller must dispose it.
 */
using Common.Domain.Async;
using Common.Domain.Copy.Conversions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Repositories;

using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    [Export(typeof(IEquityStopLossValueSourceFactory))]
    public sealed class EquityStopLossValueSourceFactory : IEquityStopLossValueSourceFactory
    {
        private readonly IConversionRateService _conversionRateService;
        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public EquityStopLossValueSourceFactory(IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
                                                IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
                                                IConversionRateService conversionRateService, ISingularAsyncOperationFactory singularAsyncOperationFactory,
                                                IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory)
        {
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _conversionRateService = conversionRateService;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _followerAccountProviderFactory = followerAccountProviderFactory;
        }

        /// <summary>
        /// The result follows whichever follower the provider holds and rebuilds its inner sources
        /// when that follower is replaced.
        /// </summary>
        public IMaxEquityStopLossValueSource CreateMaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider)
        {
            return new MaxEquityStopLossValueSource(followerProvider, _followerEquityValueSourceFactory, _followerCurrencyDigitsValueSourceFactory);
        }

        /// <summary>
        /// The follower's trading account is resolved asynchronously through the account provider
        /// factory, because a follower does not hold the account directly.
        /// </summary>
        public IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForFollower(IRepositoryItemProvider<IFollower> followerProvider)
        {
            return new FollowerMinEquityStopLossValueSource(followerProvider, _conversionRateService, _singularAsyncOperationFactory, _followerAccountProviderFactory);
        }

        /// <summary>
        /// Used before a follower exists, so the minimum is taken from the selected account
        /// instead.
        /// </summary>
        public IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForSelectedAccount(ISelectedAccountProvider selectedAccountProvider)
        {
            return new SelectedAccountMinEquityStopLossValueSource(selectedAccountProvider, _conversionRateService, _singularAsyncOperationFactory);
        }
    }
}
