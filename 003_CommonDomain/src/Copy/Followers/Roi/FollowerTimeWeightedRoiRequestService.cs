/*
 * Loads return data for a copy from the hub and exposes the all-time return as a self-refreshing
 * value source. Both loads go through one private Request that asks about a single trader (login,
 * plant, environment) from a start moment and, optionally, up to an end moment. The value source
 * calls LoadAllTimeRoiAsync each time the copy raises Updated. The factory hands every new source
 * the shared request service and async-operation factory.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Roi;
using Common.Domain.ValueSources;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Roi
{
    /// <summary>A copy's time-weighted returns and its all-time return, asked from the hub (ProtoJMTWRoiByTraderReq for the copy's account).</summary>
    [Export(InstanceKind.Singleton, typeof(IFollowerTimeWeightedRoiRequestService))]
    public class FollowerTimeWeightedRoiRequestService : ReadyStatusWrapper, IFollowerTimeWeightedRoiRequestService
    {
        private readonly ICIdCommunicator _communicator;

        public FollowerTimeWeightedRoiRequestService(ICIdCommunicator communicator) : base(communicator)
        {
            _communicator = communicator;
        }

        /// <summary>
        /// Builds a request for exactly one trader. Passing a null 'to' leaves ToTimestamp unset,
        /// which is how the all-time load sends a request with no end moment.
        /// </summary>
        private Task<Connection.Tasks.RequestResult<ProtoJMTWRoiByTraderRes>> Request(IFollower follower, DateTime from, DateTime? to, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoJMTWRoiByTraderReq { FromTimestamp = CopyMessageConverter.ToTimestamp(from) };
            request.Trader.Add(new ProtoJMTrader { TraderLogin = follower.TraderLogin, PlantId = follower.PlantId, Environment = follower.Environment });
            if (to is DateTime until)
                request.ToTimestamp = CopyMessageConverter.ToTimestamp(until);
            return _communicator.SendRequestAsTask<ProtoJMTWRoiByTraderRes>(request, cancellationToken);
        }

        /// <summary>
        /// The start moment comes from RoiPeriods.From with the chosen period, the copy's start of
        /// copying and the end moment. Points are sorted by timestamp ascending, so callers get
        /// them in time order whatever order the hub sends. Returns null on failure, which is not
        /// the same as an empty array from a successful answer with no points.
        /// </summary>
        public async Task<ITimeWeightedRoi[]> LoadRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to, IPublicCancellationToken publicCancellationToken)
        {
            var result = await Request(follower, RoiPeriods.From(strategyRoiPeriod, follower.StartCopyingUtcDateTime, to), to, publicCancellationToken);
            if (!result.Succeed)
                return null;
            return result.Response.Roi.OrderBy(r => r.Timestamp)
                .Select(r => (ITimeWeightedRoi) new TimeWeightedRoi(CopyMessageConverter.FromTimestamp(r.Timestamp), CopyMessageConverter.FromRoi(r.TraderTimeWeightedRoi)))
                .ToArray();
        }

        /// <summary>
        /// Asks from the copy's start of copying with no end. Returns null both on a failed request
        /// and when the response has no AllTimeRoi set.
        /// </summary>
        public async Task<decimal?> LoadAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken)
        {
            var result = await Request(follower, follower.StartCopyingUtcDateTime, null, publicCancellationToken);
            if (!result.Succeed)
                return null;
            return result.Response.ShouldSerializeAllTimeRoi() ? CopyMessageConverter.FromRoi(result.Response.AllTimeRoi) : (decimal?) null;
        }
    }

    /// <summary>A copy's all-time return (a rate), loaded again whenever the copy changes.</summary>
    public class FollowerAllTimeRoiValueSource : AsynchronouslyUpdatedValueSource<decimal?>, IFollowerAllTimeRoiValueSource
    {
        private readonly IFollower _follower;
        private readonly IFollowerTimeWeightedRoiRequestService _requestService;

        /// <summary>
        /// Subscribes to Updated and then starts a load at once, so the value is filled without
        /// waiting for the copy's first change.
        /// </summary>
        public FollowerAllTimeRoiValueSource(IFollower follower, IFollowerTimeWeightedRoiRequestService requestService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(singularAsyncOperationFactory)
        {
            _follower = follower;
            _requestService = requestService;
            _follower.Updated += RequestUpdate;
            RequestUpdate();
        }

        protected override Task<decimal?> UpdateValueAsync(IPublicCancellationToken cancellationToken) => _requestService.LoadAllTimeRoiAsync(_follower, cancellationToken);

        /// <summary>
        /// Unsubscribes before the base dispose, so a later Updated can no longer reach
        /// RequestUpdate on this source.
        /// </summary>
        public override void Dispose()
        {
            _follower.Updated -= RequestUpdate;
            base.Dispose();
        }
    }

    [Export(InstanceKind.Singleton, typeof(IFollowerAllTimeRoiValueSourceFactory))]
    public class FollowerAllTimeRoiValueSourceFactory : IFollowerAllTimeRoiValueSourceFactory
    {
        private readonly IFollowerTimeWeightedRoiRequestService _requestService;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public FollowerAllTimeRoiValueSourceFactory(IFollowerTimeWeightedRoiRequestService requestService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _requestService = requestService;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
        }

        public IFollowerAllTimeRoiValueSource Create(IFollower follower) => new FollowerAllTimeRoiValueSource(follower, _requestService, _singularAsyncOperationFactory);
    }
}
