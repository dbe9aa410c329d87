/*
 * Loads a copy's equity from the hub, passes each loaded value to the callbacks registered for
 * that follower, and builds value sources that show the equity raw or formatted. The singleton
 * provider fetches on request and again on every FollowerUpdated from the repository, then invokes
 * the follower's callbacks. A FollowerEquityValueSource registers such a callback and loads once
 * when created; after that it takes pushed values instead of asking again. The formatted source
 * combines that value with the follower's currency digits and name. The factories return new
 * instances, which their callers own and must dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.ValueSources;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Equity
{
    /// <summary>
    /// A copy's equity, asked from the hub (ProtoJMGetAccountEquityReq for the copy's own account); the callbacks of a
    /// follower hear each equity that is loaded for it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFollowerEquityProvider))]
    public class FollowerEquityProvider : IFollowerEquityProvider
    {
        private readonly ICIdCommunicator _communicator;
        /// <summary>
        /// Keyed by follower id. Each value is a multicast delegate combining every callback
        /// registered for that follower.
        /// </summary>
        private readonly Dictionary<long, Action<decimal>> _callbacks = new Dictionary<long, Action<decimal>>();

        public FollowerEquityProvider(ICIdCommunicator communicator, IFollowerRepository followerRepository)
        {
            _communicator = communicator;
            // A copy's equity changes with its funds, which the hub tells by updating the follower.
            followerRepository.FollowerUpdated += follower => _ = GetFollowerEquityAsync(follower, PublicCancellationToken.None);
        }

        /// <summary>
        /// A failure returns null without invoking callbacks, so listeners keep their last value.
        /// On success the scaled equity reaches the follower's callbacks before it is returned, so
        /// a caller that has also registered hears its own request.
        /// </summary>
        public async Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            var result = await _communicator.SendRequestAsTask<ProtoJMGetAccountEquityRes>(
                new ProtoJMGetAccountEquityReq { TraderLogin = follower.TraderLogin, PlantId = follower.PlantId }, cancellationToken);
            if (!result.Succeed)
                return null;
            // Uses the response's own digits, with zero read as the default of two.
            var equity = CopyMessageConverter.FromMoney(result.Response.Equity, result.Response.MoneyDigits);
            if (_callbacks.TryGetValue(follower.Id, out var callback))
                callback?.Invoke(equity);
            return equity;
        }

        public void RegisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback)
        {
            // TryGetValue leaves callbacks null for a new follower, and adding a delegate to null
            // yields that delegate alone, so the first registration needs no special case.
            _callbacks.TryGetValue(follower.Id, out var callbacks);
            _callbacks[follower.Id] = callbacks + equityUpdateCallback;
        }

        public void UnregisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback)
        {
            if (_callbacks.TryGetValue(follower.Id, out var callbacks))
                _callbacks[follower.Id] = callbacks - equityUpdateCallback;
        }
    }

    /// <summary>A copy's equity: loaded at once and again when the provider hears a new one.</summary>
    public class FollowerEquityValueSource : AsynchronouslyUpdatedValueSource<decimal?>, IFollowerEquityValueSource
    {
        private readonly IFollower _follower;
        private readonly IFollowerEquityProvider _equityProvider;
        /// <summary>
        /// Holds the last equity the provider pushed. Once it is set, updates return it without a
        /// new request.
        /// </summary>
        private decimal? _heard;

        public FollowerEquityValueSource(IFollower follower, IFollowerEquityProvider equityProvider, ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(singularAsyncOperationFactory)
        {
            _follower = follower;
            _equityProvider = equityProvider;
            _equityProvider.RegisterEquityUpdateCallback(follower, OnEquity);
            // The first update finds _heard null and asks the provider. The provider's callback
            // then fills _heard and requests one more update, which returns the same value
            // locally.
            RequestUpdate();
        }

        private void OnEquity(decimal equity)
        {
            // An equal value is ignored, so an unchanged push does not start another update.
            if (_heard == equity)
                return;
            _heard = equity;
            RequestUpdate();
        }

        /// <summary>
        /// Only loads made while nothing has been heard yet go to the hub.
        /// </summary>
        protected override Task<decimal?> UpdateValueAsync(IPublicCancellationToken cancellationToken) =>
            _heard is decimal heard ? Task.FromResult<decimal?>(heard) : _equityProvider.GetFollowerEquityAsync(_follower, cancellationToken);

        public override void Dispose()
        {
            // Unregisters before disposing the base, so a late push cannot request an update on a
            // disposed source.
            _equityProvider.UnregisterEquityUpdateCallback(_follower, OnEquity);
            base.Dispose();
        }
    }

    [Export(InstanceKind.Singleton, typeof(IFollowerEquityValueSourceFactory))]
    public class FollowerEquityValueSourceFactory : IFollowerEquityValueSourceFactory
    {
        private readonly IFollowerEquityProvider _equityProvider;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public FollowerEquityValueSourceFactory(IFollowerEquityProvider equityProvider, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _equityProvider = equityProvider;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
        }

        /// <summary>
        /// Returns a new source on every call. The caller owns it and must dispose it to unregister
        /// its callback.
        /// </summary>
        public IFollowerEquityValueSource Create(IFollower follower) => new FollowerEquityValueSource(follower, _equityProvider, _singularAsyncOperationFactory);
    }

    /// <summary>A copy's equity as text: the amount with the parent account's currency digits and name.</summary>
    public class FollowerFormattedEquityValueSource : AbstractValueSource<string>, IFollowerFormattedEquityValueSource
    {
        private readonly IFollowerCurrencyDigitsValueSource _digits;
        private readonly FundsManagement.IFollowerCurrencyNameValueSource _currency;

        public FollowerFormattedEquityValueSource(IFollowerEquityValueSource rawValueSource, IFollowerCurrencyDigitsValueSource digits,
            FundsManagement.IFollowerCurrencyNameValueSource currency)
        {
            RawValueSource = rawValueSource;
            _digits = digits;
            _currency = currency;
            RawValueSource.Invalidated += Invalidate;
            _digits.Invalidated += Invalidate;
            _currency.Invalidated += Invalidate;
        }

        public IFollowerEquityValueSource RawValueSource { get; }

        /// <summary>
        /// Recomputed on each read and null while the equity is unknown. With equity 1234.5 and 2
        /// digits, a culture with comma grouping gives "1,234.50", followed by a space and the
        /// currency name.
        /// </summary>
        public override string Value => RawValueSource.Value is decimal equity
            ? equity.ToString("N" + _digits.Value, System.Globalization.CultureInfo.CurrentCulture) + " " + _currency.Value
            : null;

        public void Dispose()
        {
            // Detaches from every source first, so no Invalidated event arrives while disposing.
            RawValueSource.Invalidated -= Invalidate;
            _digits.Invalidated -= Invalidate;
            _currency.Invalidated -= Invalidate;
            RawValueSource.Dispose();
            _digits.Dispose();
        }
    }

    [Export(InstanceKind.Singleton, typeof(IFollowerFormattedEquityValueSourceFactory))]
    public class FollowerFormattedEquityValueSourceFactory : IFollowerFormattedEquityValueSourceFactory
    {
        private readonly IFollowerEquityValueSourceFactory _equityFactory;
        private readonly Core.Container.IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _digitsFactory;
        private readonly Core.Container.IFactory<IFollower, FundsManagement.IFollowerCurrencyNameValueSource> _currencyFactory;

        public FollowerFormattedEquityValueSourceFactory(IFollowerEquityValueSourceFactory equityFactory,
            Core.Container.IFactory<IFollower, IFollowerCurrencyDigitsValueSource> digitsFactory,
            Core.Container.IFactory<IFollower, FundsManagement.IFollowerCurrencyNameValueSource> currencyFactory)
        {
            _equityFactory = equityFactory;
            _digitsFactory = digitsFactory;
            _currencyFactory = currencyFactory;
        }

        /// <summary>
        /// Each call creates fresh equity, digits and currency-name sources for the follower,
        /// shared with no other formatted source.
        /// </summary>
        public IFollowerFormattedEquityValueSource Create(IFollower follower) =>
            new FollowerFormattedEquityValueSource(_equityFactory.Create(follower), _digitsFactory.Create(follower), _currencyFactory.Create(follower));
    }
}
