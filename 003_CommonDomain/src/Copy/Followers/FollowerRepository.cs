/*
 * Maintains the user's followers. A full list is requested from the hub whenever both the
 * connection and the copy accounts are ready, and the hub's create, update and delete events keep
 * the list current in between. Every message goes through Apply, which resolves the strategy
 * provider, converts the message, then adds, updates or removes the follower by id. Parent account
 * parameters are tried when a follower is added and again whenever the copy accounts change.
 * FollowerUpdated fires for changes to known followers, and FollowerEquityProvider reloads equity
 * on it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Followers.Account;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Repositories.Collections;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers
{
    /// <summary>
    /// The user's followers (copies), asked from the hub (ProtoJMFollowerListReq) once the hub connection and the copy
    /// accounts are ready, then kept by the hub's follower events; each follower gets its strategy and its parent account.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFollowerRepository))]
    public class FollowerRepository : ReadyStatusProviderBase, IFollowerRepository
    {
        private readonly ICIdCommunicator _communicator;
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IFilteredStrategyProviderRepository _strategyProviderRepository;
        private readonly IFollowerParentAccountParametersInitService _parentAccountParametersInitService;
        private readonly RepositoryItemsCollection<IFollower> _followers = new RepositoryItemsCollection<IFollower>();

        public FollowerRepository(ICIdCommunicator communicator, ICopyAccountsRepository copyAccountsRepository,
            IFilteredStrategyProviderRepository strategyProviderRepository, IFollowerParentAccountParametersInitService parentAccountParametersInitService)
        {
            _communicator = communicator;
            _copyAccountsRepository = copyAccountsRepository;
            _strategyProviderRepository = strategyProviderRepository;
            _parentAccountParametersInitService = parentAccountParametersInitService;
            // A change in either source's readiness re-evaluates whether to load.
            _communicator.IsReadyChanged += OnSourcesReadyChanged;
            _copyAccountsRepository.IsReadyChanged += OnSourcesReadyChanged;
            _copyAccountsRepository.Accounts.Changed += InitParentAccounts;
            // Event callbacks run fire-and-forget. They are applied even before the first list
            // arrives, and the later list merges with them by id.
            _communicator.RegisterCallback<ProtoJMCreateFollowerEvent>((e, id) => _ = Apply(e.LightFollower, false));
            _communicator.RegisterCallback<ProtoJMUpdateFollowerEvent>((e, id) => _ = Apply(e.LightFollower, false));
            _communicator.RegisterCallback<ProtoJMDeleteFollowerEvent>((e, id) => _ = Apply(e.LightFollower, true));
            // Covers the case where both sources were already ready before the subscriptions
            // above.
            OnSourcesReadyChanged();
        }

        public IRepositoryItems<IFollower> Followers => _followers;

        public event Action<IFollower> FollowerUpdated;

        /// <summary>
        /// Completes synchronously with the follower already held, or null. Nothing is requested
        /// from the hub.
        /// </summary>
        public Task<IFollower> TryGetAsync(long id) => Task.FromResult(_followers.FirstOrDefault(f => f.Id == id));

        private void OnSourcesReadyChanged()
        {
            // Losing either source only clears IsReady. The followers already held stay until the
            // next list merges over them.
            if (!_communicator.IsReady || !_copyAccountsRepository.IsReady)
            {
                IsReady = false;
                return;
            }

            // Runs each time both sources are ready after a readiness change, so a reconnect
            // reloads the full list.
            _ = LoadAsync();
        }

        private async Task LoadAsync()
        {
            // Uses no cancellation. A failed request leaves IsReady as it was, and no retry
            // happens until readiness changes again.
            var result = await _communicator.SendRequestAsTask<ProtoJMFollowerListRes>(new ProtoJMFollowerListReq(), CancellationToken.None);
            if (!result.Succeed)
                return;
            foreach (var follower in result.Response.Follower)
                await Apply(follower, false);
            IsReady = true;
        }

        /// <summary>Adds, updates or (deleted) removes the follower of the message.</summary>
        private async Task Apply(ProtoJMFollower message, bool deleted)
        {
            var known = _followers.FirstOrDefault(f => f.Id == message.StrategyFollowerId);
            if (deleted)
            {
                // A delete for an unknown follower is ignored.
                if (known != null)
                    _followers.Remove(known);
                return;
            }

            // A known follower keeps its provider, so the lookup only happens for followers not
            // yet held.
            var strategyProvider = known?.StrategyProvider ?? await StrategyProviderOf(message);
            var follower = CopyMessageConverter.ToFollower(message, strategyProvider);
            // Looked up again because another Apply may have added the same follower while the
            // provider lookup was awaited; without this the follower could be added twice.
            known = _followers.FirstOrDefault(f => f.Id == message.StrategyFollowerId);
            if (known != null)
            {
                // Updates the existing instance in place, so references held elsewhere stay
                // current.
                known.Update(follower);
                FollowerUpdated?.Invoke(known);
                return;
            }

            // Parent parameters are tried before Add, so collection listeners may already see them
            // on a new follower. If they cannot be set yet, InitParentAccounts retries on account
            // changes. Adding raises no FollowerUpdated.
            _parentAccountParametersInitService.TryInitParentAccountParameters(follower);
            _followers.Add(follower);
        }

        private async Task<IStrategyProvider> StrategyProviderOf(ProtoJMFollower message)
        {
            var found = await _strategyProviderRepository.GetStrategyProviderOrNullAsync(message.StrategyProviderId, CancellationToken.None);
            // A failed lookup or a missing provider yields a Deleted placeholder with the
            // message's id and name and no details, so every follower has a provider.
            return found.IsSuccess && found.Value != null
                ? found.Value
                : new StrategyProvider(message.StrategyProviderId, message.StrategyProviderName, StrategyProviderStatus.Deleted, null);
        }

        /// <summary>Followers whose own account arrived after them get their parent account now.</summary>
        private void InitParentAccounts()
        {
            // Takes a snapshot, so FollowerUpdated handlers may change the collection during the
            // loop. Only followers still lacking parameters are retried, and only those that gain
            // them are reported.
            foreach (var follower in _followers.Where(f => f.ParentAccountParameters == null).ToList())
            {
                _parentAccountParametersInitService.TryInitParentAccountParameters(follower);
                if (follower.ParentAccountParameters != null)
                    FollowerUpdated?.Invoke(follower);
            }
        }
    }
}
