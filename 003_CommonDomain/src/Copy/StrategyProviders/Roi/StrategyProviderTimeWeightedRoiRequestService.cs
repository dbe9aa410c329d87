/*
 * Loads a strategy's time-weighted return points from the hub for one of the ROI periods. The
 * request names only this strategy and sets no end moment. It starts at the moment RoiPeriods.From
 * picks from the period, the strategy's creation time and the current UTC time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Roi;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders.Roi
{
    /// <summary>A strategy's time-weighted returns of the period's days, asked from the hub (ProtoJMTWRoiByProviderReq).</summary>
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderTimeWeightedRoiRequestService))]
    public class StrategyProviderTimeWeightedRoiRequestService : ReadyStatusWrapper, IStrategyProviderTimeWeightedRoiRequestService
    {
        private readonly ICIdCommunicator _communicator;

        public StrategyProviderTimeWeightedRoiRequestService(ICIdCommunicator communicator) : base(communicator)
        {
            _communicator = communicator;
        }

        /// <summary>
        /// Points are sorted by timestamp ascending before conversion. Null means the request
        /// failed, while an empty array means it succeeded with no points. strategyProvider.Details
        /// must be set, because its CreationUtcTime is read.
        /// </summary>
        public async Task<ITimeWeightedRoi[]> LoadRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoJMTWRoiByProviderReq
            {
                StrategyProviderId = new[] { strategyProvider.Id },
                FromTimestamp = CopyMessageConverter.ToTimestamp(RoiPeriods.From(strategyRoiPeriod, strategyProvider.Details.CreationUtcTime, DateTime.UtcNow))
            };
            var result = await _communicator.SendRequestAsTask<ProtoJMTWRoiByProviderRes>(request, cancellationToken);
            if (!result.Succeed)
                return null;
            return result.Response.Roi.OrderBy(r => r.Timestamp)
                .Select(r => (ITimeWeightedRoi) new TimeWeightedRoi(CopyMessageConverter.FromTimestamp(r.Timestamp), CopyMessageConverter.FromRoi(r.ProviderTimeWeightedRoi)))
                .ToArray();
        }
    }
}
