using System;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Partner
{
    /// <summary>
    /// The user's partner (introducing broker) parameters. When the hub signs the user in it asks for the user's referral
    /// list: the hub answers it for a partner only, and then the partner id is the user's ID and the nickname the profile's.
    /// Signing out (or a refused list) clears the id, so the invite link is empty for a user who is not a partner. Before
    /// that, while no one is signed in, the id is the inviting partner's from a referral link (sent with the sign-up).
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICTraderIBParametersStorage))]
    public class CTraderIBParametersStorage : ICTraderIBParametersStorage
    {
        private readonly ICIdCommunicator _communicator;
        private readonly ICIdLoggedInUserService _userService;
        private string _nickname;
        private string _partnerId;

        public CTraderIBParametersStorage(ICIdCommunicator communicator, ICIdLoggedInUserService userService, IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _userService = userService;
            _userService.ProfileUpdated += Update;
            // The first view that asks for the storage may create it on the UI thread; the hub's requests go from the main thread.
            _ = mainThread.ExecuteAsync(() =>
            {
                if (_userService.LoggedInUser != null)
                    Update();
            });
        }

        public event Action PartnerIdChanged;

        public void SetNicknameParameter(string nickname) => _nickname = nickname;

        public void SetPartnerIdParameter(string partnerId)
        {
            if (_partnerId == partnerId)
                return;
            _partnerId = partnerId;
            PartnerIdChanged.Raise();
        }

        public string GetPartnerIdParameter() => _partnerId;

        private async void Update()
        {
            var user = _userService.LoggedInUser;
            if (user == null)
            {
                SetPartnerIdParameter(null);
                return;
            }

            var result = await _communicator.SendRequestAsTask<ProtoCHGetIbCtidReferralListRes>(
                new ProtoCHGetIbCtidReferralListReq { PlantId = string.Empty, ToTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
                CancellationToken.None);
            if (_userService.LoggedInUser != user)
                return;
            SetNicknameParameter(user.Nickname);
            SetPartnerIdParameter(result.Succeed ? user.UserId.ToString() : null);
        }
    }
}
