/*
 * Computes the largest allowed equity stop-loss for a follower. It takes the follower's current
 * equity and subtracts the smallest amount expressible in the follower's currency digits. The
 * value depends on two inner sources created for the current follower, one for equity and one for
 * currency digits. Both are rebuilt whenever the provider becomes ready or replaces its item, and
 * their invalidations are forwarded to this source. Calculation runs on the main thread.
 */
using System;

using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Repositories;
using Common.Domain.ValueSources;

using Core.Container;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public class MaxEquityStopLossValueSource : ValueSource<decimal?>, IMaxEquityStopLossValueSource
    {
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;
        /// <summary>
        /// Both inner sources are null while the provider has no follower; CalculateValue relies on
        /// that to yield null.
        /// </summary>
        private IFollowerCurrencyDigitsValueSource _currencyDigitsValueSource;
        private IFollowerEquityValueSource _equityValueSource;

        public MaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider, IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
                                            IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory)
            : base(ThreadKind.Main)
        {
            _followerProvider = followerProvider;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;

            _followerProvider.ItemReplaced += RecreateEquityValueSourceIfPossible;
            _followerProvider.Ready += RecreateEquityValueSourceIfPossible;

            RecreateEquityValueSourceIfPossible();
        }

        /// <summary>
        /// Old sources are unsubscribed and disposed before new ones are assigned. Otherwise the
        /// previous follower's sources would keep invalidating this value and would never be
        /// released.
        /// </summary>
        private void RecreateEquityValueSourceIfPossible()
        {
            DisposeFollowerEquityValueSource();
            DisposeFollowerCurrencyDigitsValueSource();
            var follower = _followerProvider.Item;
            if (follower == null)
            {
                return;
            }

            _equityValueSource = _followerEquityValueSourceFactory.Create(follower);
            _equityValueSource.Invalidated += Invalidate;

            _currencyDigitsValueSource = _followerCurrencyDigitsValueSourceFactory.Create(follower);
            _currencyDigitsValueSource.Invalidated += Invalidate;

            Invalidate();
        }

        /// <summary>
        /// The result is null whenever equity is null, because lifted decimal subtraction
        /// propagates null.
        /// </summary>
        protected override decimal? CalculateValue()
        {
            var equity = _equityValueSource?.Value;

            // The ?? applies to the whole subtraction, so unknown digits give 10^0 = 1. Example: 2
            // digits give 10^-2 = 0.01, and an equity of 1000 yields 999.99.
            var smallestWithdrawAmount = (decimal)Math.Pow(10, 0 - _currencyDigitsValueSource?.Value ?? 0);

            return equity - smallestWithdrawAmount;
        }

        /// <summary>
        /// Unsubscribes before disposing and then clears the field, so calling this again is
        /// harmless.
        /// </summary>
        private void DisposeFollowerEquityValueSource()
        {
            if (_equityValueSource != null)
            {
                _equityValueSource.Invalidated -= Invalidate;
            }

            _equityValueSource?.Dispose();
            _equityValueSource = null;
        }

        private void DisposeFollowerCurrencyDigitsValueSource()
        {
            if (_currencyDigitsValueSource != null)
            {
                _currencyDigitsValueSource.Invalidated -= Invalidate;
            }

            _currencyDigitsValueSource?.Dispose();
            _currencyDigitsValueSource = null;
        }

        #region IDisposable members

        /// <summary>
        /// Removes the provider subscriptions first so no replacement can recreate inner sources
        /// during teardown.
        /// </summary>
        public void Dispose()
        {
            _followerProvider.Ready -= RecreateEquityValueSourceIfPossible;
            _followerProvider.ItemReplaced -= RecreateEquityValueSourceIfPossible;
            DisposeFollowerEquityValueSource();
            DisposeFollowerCurrencyDigitsValueSource();
        }

        #endregion
    }
}
