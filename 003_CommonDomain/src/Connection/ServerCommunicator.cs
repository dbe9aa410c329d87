using System;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.User;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The connection to the trading server (on the server's port of the hub's proxy host). It is
    /// ready while signed in to a trader account (ConnectionManager.LoginToServer), which is then the
    /// current trader account; a closed channel ends both. A refused trader sign-in fails its request
    /// with the result code's name.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerCommunicator), typeof(ServerCommunicator))]
    public class ServerCommunicator : ChannelCommunicator, IServerCommunicator
    {
        public ServerCommunicator(ProtobufMessageSerializer serializer, IMainThreadDispatcher mainThread, IProxyListsBuildConfiguration proxyLists,
            IBuildConfiguration buildConfiguration) : base(serializer, mainThread, proxyLists, buildConfiguration)
        {
        }

        protected override int Port => BuildConfiguration.ServerWebSocketPort;

        public ICIdTraderAccount CurrentTraderAccount { get; private set; }

        public event Action CurrentTraderAccountChanged;

        public void SendRequestWithoutSubscription(object request) => SendRequest(request);

        /// <summary>The trading server accepted the sign-in to the account (main thread); the account's change is told once ready.</summary>
        internal void OnSignedIn(ICIdTraderAccount account)
        {
            CurrentTraderAccount = account;
            IsReady = true;
            CurrentTraderAccountChanged.Raise();
        }

        /// <summary>Tells the server that the trader leaves the account, then closes the channel.</summary>
        internal async Task LogOut()
        {
            if (IsConnected)
                await Post(new ProtoTraderLogoutReq());
            Disconnect();
        }

        // Opening the channel is not enough: ready comes with the trader sign-in.
        protected override void OnOpened()
        {
        }

        protected override void Close(WebSocketChannel channel)
        {
            base.Close(channel);
            SetAccount(null);
        }

        private void SetAccount(ICIdTraderAccount account)
        {
            if (CurrentTraderAccount == account)
                return;
            CurrentTraderAccount = account;
            CurrentTraderAccountChanged.Raise();
        }

        protected override Error ToError(object reply) => reply switch
        {
            ProtoTraderAuthTokenErrorRes tokenError => new Error(tokenError.ErrorCode.ToString()),
            ProtoTraderAuthErrorRes authError => new Error(authError.ErrorCode.ToString()),
            _ => base.ToError(reply)
        };
    }
}
