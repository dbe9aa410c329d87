/*
 * Toggles whether a strategy is one of the user's favourites by sending a mark or an unmark
 * request to the hub, chosen from the strategy's current flag.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>Marks or unmarks a strategy as the user's favourite at the hub, then on the strategy.</summary>
    [Export(InstanceKind.Singleton, typeof(IFavoriteStrategyProvidersService))]
    public class FavoriteStrategyProvidersService : ReadyStatusWrapper, IFavoriteStrategyProvidersService
    {
        private readonly ICIdCommunicator _communicator;

        public FavoriteStrategyProvidersService(ICIdCommunicator communicator) : base(communicator)
        {
            _communicator = communicator;
        }

        /// <summary>
        /// The direction is the inverse of IsFavorite at the time of the call. The local flag
        /// changes only when the hub reports success, so on failure the strategy keeps its old
        /// state and false is returned. For example, a strategy with IsFavorite false sends a mark
        /// request and becomes true on success.
        /// </summary>
        public async Task<bool> ToggleIsFavorite(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken)
        {
            var mark = !strategyProvider.IsFavorite;
            var succeed = mark
                ? (await _communicator.SendRequestAsTask<ProtoJMMarkFavoriteStrategyProviderRes>(
                    new ProtoJMMarkFavoriteStrategyProviderReq { StrategyProviderId = strategyProvider.Id }, cancellationToken)).Succeed
                : (await _communicator.SendRequestAsTask<ProtoJMUnmarkFavoriteStrategyProviderRes>(
                    new ProtoJMUnmarkFavoriteStrategyProviderReq { StrategyProviderId = strategyProvider.Id }, cancellationToken)).Succeed;
            if (succeed)
                strategyProvider.IsFavorite = mark;
            return succeed;
        }
    }
}
