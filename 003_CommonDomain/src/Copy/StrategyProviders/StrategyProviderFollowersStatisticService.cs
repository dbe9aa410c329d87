/*
 * Asks the hub for one strategy provider's follower counts and turns the answer into a statistic.
 * The current count is the sum of active live and active demo followers, e.g. 3 live and 5 demo
 * give 8. The all-time count is taken as the hub sends it. A failed request yields null rather
 * than an empty statistic, so callers must check for null before reading the counts.
 */
using System.Threading.Tasks;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>A strategy's follower counts, asked from the hub (ProtoJMGetProviderFollowersStatsReq); the hub sends no chart days.</summary>
    [Export(InstanceKind.Singleton, typeof(IStrategyProviderFollowersStatisticService))]
    public class StrategyProviderFollowersStatisticService : IStrategyProviderFollowersStatisticService
    {
        private readonly ICIdCommunicator _communicator;

        public StrategyProviderFollowersStatisticService(ICIdCommunicator communicator)
        {
            _communicator = communicator;
        }

        public async Task<IStrategyProviderFollowersStatistic> GetFollowersStatisticAsync(long strategyProviderId, IPublicCancellationToken publicCancellationToken)
        {
            var result = await _communicator.SendRequestAsTask<ProtoJMGetProviderFollowersStatsRes>(
                new ProtoJMGetProviderFollowersStatsReq { StrategyProviderId = strategyProviderId }, publicCancellationToken);
            if (!result.Succeed)
                return null;
            return new StrategyProviderFollowersStatistic(result.Response.ActiveLiveFollowersCount + result.Response.ActiveDemoFollowersCount,
                result.Response.AllTimeActiveFollowersCount, new StrategyProviderFollowerChart(new IStrategyProviderFollowersChartDay[0]));
        }
    }
}
