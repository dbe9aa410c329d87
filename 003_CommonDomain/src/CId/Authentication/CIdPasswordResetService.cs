using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.CId.Authentication
{
    /// <summary>Asks the hub to send a password reset link to the email, for the current broker.</summary>
    [Export(typeof(ICIdPasswordResetService))]
    public sealed class CIdPasswordResetService : ICIdPasswordResetService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IMainThreadDispatcher _mainThread;

        public CIdPasswordResetService(ICIdCommunicator communicator, IBrokerConfigurationRepository brokerConfigurationRepository, IMainThreadDispatcher mainThread)
        {
            _mainThread = mainThread;
            _communicator = communicator;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        /// <summary>Sent from the main thread, where the hub's reply completes the request (the dialog calls from the UI's).</summary>
        public Task<CIdAuthenticationResult> ResetPassword(string email) => _mainThread.ExecuteAsync(async () =>
        {
            var request = new ProtoCIDResetCtidPasswordReq
            {
                BrokerName = _brokerConfigurationRepository.CurrentBrokerConfiguration?.Name,
                Email = email?.Trim()
            };
            var result = await _communicator.SendRequestAsTask<ProtoCIDResetCtidPasswordRes>(request, PublicCancellationToken.None);
            return new CIdAuthenticationResult(result.Succeed, result.Error);
        });
    }
}
