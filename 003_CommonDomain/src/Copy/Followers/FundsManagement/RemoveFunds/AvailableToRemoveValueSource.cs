/*
 * Provides the value source for the amount that can be taken out of a copy, plus a singleton
 * factory that builds one per follower provider. The source adds no logic of its own. It reuses
 * MaxEquityStopLossValueSource with the same equity and currency-digit factories, so for the same
 * copy both values are equal by construction.
 */
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Repositories;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.FundsManagement.RemoveFunds
{
    /// <summary>What can be taken out of a copy: its equity less the smallest amount of its currency (the greatest equity stop loss).</summary>
    public class AvailableToRemoveValueSource : MaxEquityStopLossValueSource, IAvailableToRemoveValueSource
    {
        /// <summary>
        /// Passes everything through to the base class. Any change to how the withdrawable amount
        /// is worked out must be made there, and it changes the greatest equity stop loss as well.
        /// </summary>
        public AvailableToRemoveValueSource(IRepositoryItemProvider<IFollower> followerProvider, Equity.IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory)
            : base(followerProvider, followerEquityValueSourceFactory, followerCurrencyDigitsValueSourceFactory)
        {
        }
    }

    [Export(InstanceKind.Singleton, typeof(IAvailableToRemoveValueSourceFactory))]
    public class AvailableToRemoveValueSourceFactory : IAvailableToRemoveValueSourceFactory
    {
        private readonly Equity.IFollowerEquityValueSourceFactory _equityFactory;
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _digitsFactory;

        public AvailableToRemoveValueSourceFactory(Equity.IFollowerEquityValueSourceFactory equityFactory, IFactory<IFollower, IFollowerCurrencyDigitsValueSource> digitsFactory)
        {
            _equityFactory = equityFactory;
            _digitsFactory = digitsFactory;
        }

        public IAvailableToRemoveValueSource Create(IRepositoryItemProvider<IFollower> followerProvider) =>
            new AvailableToRemoveValueSource(followerProvider, _equityFactory, _digitsFactory);
    }
}
