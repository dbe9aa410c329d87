/*
 * Sends one request over the trading server connection asking that the trader become a partner,
 * and hands back the outcome as a promise. Readiness mirrors the server connection: it starts from
 * the connection's current state without raising events, then follows each change. Request itself
 * does not check readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Partner
{
    /// <summary>
    /// Asks the broker, over the trading connection of the signed-in account, to make the trader a partner; ready while
    /// that connection is. The broker decides later.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IRequestPartnerStatusService))]
    public class RequestPartnerStatusService : ReadyStatusProviderBase, IRequestPartnerStatusService
    {
        private readonly IServerCommunicator _server;

        public RequestPartnerStatusService(IServerCommunicator server, IServerConnectionStatusProvider connection)
        {
            _server = server;
            InitializeIsReadyWithoutTriggeringEvents(connection.IsReady);
            connection.IsReadyChanged += () => IsReady = connection.IsReady;
        }

        public IPromise<ServerResult> Request()
        {
            var promise = new Promise<ServerResult>();
            Send();
            async void Send()
            {
                // The local async void function lets Request return the promise at once. The
                // promise completes when the server answers, with success or with the server's
                // error. No cancellation token is passed, so nothing here cancels the request.
                var result = await _server.SendRequestAsTask<ProtoTraderRequestIbBecomingRes>(new ProtoTraderRequestIbBecomingReq(), PublicCancellationToken.None);
                promise.RaiseCompleted(result.Succeed ? ServerResult.Success : new ServerResult(result.Error));
            }

            return promise;
        }
    }
}
