using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.CId.Agreements
{
    /// <summary>
    /// Asks the identity hub for the agreements the user has confirmed (the agreement confirmation list) and confirms the
    /// end user licence agreement (CTRADER_EULA). The requests run on the main thread, whoever asks.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IEulaConfirmationService))]
    public sealed class EulaConfirmationService : IEulaConfirmationService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThread;

        public EulaConfirmationService(ICIdCommunicator communicator, IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _mainThread = mainThread;
        }

        public Task<bool?> IsConfirmedAsync() => _mainThread.ExecuteAsync<bool?>(async () =>
        {
            var result = await _communicator.SendRequestAsTask<ProtoCIDAgreementConfirmationListRes>(new ProtoCIDAgreementConfirmationListReq(), CancellationToken.None);
            return result.Succeed ? result.Response.AgreementType.Contains(ProtoCIDAgreementType.CTRADER_EULA) : null;
        });

        public Task<bool> ConfirmAsync() => _mainThread.ExecuteAsync<bool>(async () =>
        {
            var result = await _communicator.SendRequestAsTask<ProtoCIDSetAgreementConfirmationRes>(
                new ProtoCIDSetAgreementConfirmationReq { AgreementType = ProtoCIDAgreementType.CTRADER_EULA }, CancellationToken.None);
            return result.Succeed;
        });
    }
}
